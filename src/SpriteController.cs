using UnityEngine;

public class SpriteController : MonoBehaviour {
	
	public GameObject[] SpawnSprite;
	public Sprite[] sprites;
	SpriteRenderer[] spriteSpawn;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		//If User Presses A Number Key The Matching Sprite Will Disappear
		if(Input.GetKeyDown(KeyCode.Alpha1))
		{
			// Keys 1 to 5 clear slots 0 to 4, so SpawnSprite needs at least five entries.
			SpawnSprite[0].GetComponent<SpriteRenderer>().sprite = null;	
		}
		if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			SpawnSprite[1].GetComponent<SpriteRenderer>().sprite = null;	
		}
		if(Input.GetKeyDown(KeyCode.Alpha3))
		{
			SpawnSprite[2].GetComponent<SpriteRenderer>().sprite = null;	
		}
		if(Input.GetKeyDown(KeyCode.Alpha4))
		{
			SpawnSprite[3].GetComponent<SpriteRenderer>().sprite = null;	
		}
		if(Input.GetKeyDown(KeyCode.Alpha5))
		{
			SpawnSprite[4].GetComponent<SpriteRenderer>().sprite = null;	
		}
		
		
	}
	// Attaches A Sprite To The First Empty Slot
	public void setSprite()
	{
		// Fills the first empty slot with the sprite of the same index, so sprites must be at
		// least as long as SpawnSprite; when all slots are full nothing changes.
		for (int i = 0; i < SpawnSprite.Length; i ++)
		{
			if (SpawnSprite[i].GetComponent<SpriteRenderer>().sprite == null)
			{
				SpawnSprite[i].GetComponent<SpriteRenderer>().sprite = sprites[i];
				break;
			}
		}
	}
}
