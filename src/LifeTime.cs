using UnityEngine;

public class LifeTime : MonoBehaviour {
	public float lifeTime = 5.0f;
	float timer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	timer += Time.deltaTime;
		// Destroys the object on the first frame after lifeTime seconds pass.
		if (timer > lifeTime) 
		{
			Destroy (this.gameObject);
		}
	}
}
