using UnityEngine;

public class SpamScript : MonoBehaviour {
	public GameObject[] spam;
	public GameObject[] spamLocations;
	float timer; 
	public float spamdelay = 10f;
	int spamIndex;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	timer += Time.deltaTime;
		if (timer> spamdelay)
		{
			// spamIndex cycles 0, 1, 2, spawning each slot's prefab in turn every spamdelay seconds;
			// spam and spamLocations need three entries.
			if(spamIndex == 0)
			{
				Instantiate (spam[0], spamLocations[0].transform.position,Quaternion.Euler(90f,0,0));
				spamIndex = 1;
				
			}
			else if(spamIndex == 1)
			{
				spamIndex = 2;
				Instantiate (spam[1], spamLocations[1].transform.position,Quaternion.Euler(90f,0,0));
				
			}
			else if (spamIndex==2)
			{	
				spamIndex = 0;
				Debug.Log("Hi");
				Instantiate (spam[2], spamLocations[2].transform.position, Quaternion.Euler(90f,0,0));
			}
			timer = 0f;
			
		}
	}
}
