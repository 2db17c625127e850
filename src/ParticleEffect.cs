using UnityEngine;

/// <summary>
/// Removes the effect lifetimer seconds after it starts updating.
/// </summary>
public class ParticleEffect : MonoBehaviour {
	float timer;
	public float lifetimer = 3.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	timer += Time.deltaTime;
		if (timer > lifetimer) 
		{
			Destroy(this.gameObject);
		}
	}
}
