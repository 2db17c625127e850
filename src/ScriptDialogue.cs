/*
 * Every chatDelay seconds shows the next sprite from text on the matching child; chatcounter
 * starts at -1 so the first tick shows index 0, and the fifth destroys this object.
 */
using UnityEngine;

public class ScriptDialogue : MonoBehaviour {
	public Sprite[] text;
	float timer;
	int chatcounter = -1;
	public float chatDelay = 2f;
	public GameObject[] children;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	timer += Time.deltaTime;
		if(timer > chatDelay)
		{
			chatcounter++;
			timer = 0f;
			if(chatcounter < 4){
			children[chatcounter].GetComponent<SpriteRenderer>().sprite = text[chatcounter];
			}
			else
			{
		
				Destroy(this.gameObject);
			}
			
		
		}
	}
}
