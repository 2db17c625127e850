using UnityEngine;

public class SpawnTexture : MonoBehaviour
{
	
	
	
	// Using Sprite Rather Than GUITexture String To Create A Spawner Holding A Object To Draw
	public Sprite aTexture; 
	bool draw;
	SpriteRenderer meancomment;
	
	// Use this for initialization
	void Start()
	{
		meancomment = GetComponent<SpriteRenderer>();
		// Starts empty; once K is pressed, draw stays true and the sprite is reassigned every
		// frame.
		meancomment.sprite = null;
	}
	
	// Update is called once per frame
	void Update()
	{
		// Creating Unused Function Of Spawning A Texture On K Click'
		if(Input.GetKeyDown(KeyCode.K)){
			
			draw = true;
			
			
		}
		if(draw){
			meancomment.sprite = aTexture;
		}
	}
	
}
