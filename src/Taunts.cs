using UnityEngine;
public class Taunts : MonoBehaviour
{
	public GameObject spawn;
	int tauntlength;
	int laughlength;
	int deathlength;
	Vector3 offset = new Vector3(0,30f,0);
	
	int count;
	int callcount;
	public Sprite[] taunts;
	public Sprite[] laughs;
	public Sprite[] death;
	// Use this for initialization
	void Start()
	{
		tauntlength = taunts.Length;
		laughlength = laughs.Length;

		deathlength = death.Length;

	}
	
	// Figured Out A Way To Call The Sprite In A Specific Order
	public void Damage()
	{
		// The first ten hits show nothing; hits 11 to 20 laugh, 21 to 30 taunt, 31 to 50 show
		// death lines, after which Damage only logs.
		if (callcount < 10)
		{
			callcount ++;
			count++;
			
		}
		else if(callcount < 20)
		 {
			SpawnLaughs();
			callcount ++;
			count++;
			if (count > laughlength -1)
			{
				count = 0;
			}
			
		}
		else if(callcount < 30)
		{
			SpawnTaunts();
			count ++;
			callcount++;
			if (count > tauntlength -1)
			{
			count = 0;
			}
			
		}
		else if(callcount < 50)
		{
			SpawnDeaths();
			count++;
			callcount ++;
			if (count > deathlength -1)
			{
			count = 0;
			}
			
		}
		Debug.Log(count);
		Debug.Log(callcount);	
	}
	//New Sprite Spawning Codes Instead Of Using Coroutines Created Child Objects
	void SpawnLaughs()
	{
		Debug.Log("hey");
		// Setting the sprite on spawn changes the prefab itself before it is cloned.
		// The int overload of Random.Range excludes the maximum, so any index is in range; an
		// empty array would throw.
		int i = Random.Range(0, laughs.Length);
		spawn.GetComponent<SpriteRenderer>().sprite = laughs[i];
		Instantiate(spawn, transform.position + offset, spawn.transform.rotation);
	}
	
	
	void SpawnTaunts()
	{
		Debug.Log("he");
		int i = Random.Range(0, taunts.Length);
		spawn.GetComponent<SpriteRenderer>().sprite = taunts[i];
		Instantiate(spawn, transform.position + offset, spawn.transform.rotation);
	}
	
	void SpawnDeaths()
	{
		Debug.Log("y");
		int i = Random.Range(0, death.Length);
		spawn.GetComponent<SpriteRenderer>().sprite = death[i];
		Instantiate(spawn, transform.position + offset, spawn.transform.rotation);
	}
}
