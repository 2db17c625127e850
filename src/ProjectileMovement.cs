/*
 * Moves forward along its own facing at speed and destroys itself after lifeTime seconds. isEnemy
 * picks the tag it reacts to, Enemy for player shots and Player for enemy shots, spawning particle
 * at the contact before destroying itself.
 */
using UnityEngine;

public class ProjectileMovement : MonoBehaviour {
	float timer;
	public float speed = 15.0f;
	public float lifeTime = 1.0f;
	public bool isEnemy;
	public GameObject particle;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
		timer += Time.deltaTime;
		if (timer>lifeTime)
		{
			Destroy(gameObject);
		}
		
	}
	

	void OnCollisionEnter(Collision other)
	{
		if (!isEnemy)
		{
			if (other.gameObject.tag == "Enemy"){
				Object.Instantiate(particle, transform.position, transform.rotation);
				
				Destroy(this.gameObject);
			}
		}
		else
		{
			if (other.gameObject.tag == "Player")
			{
				
				Object.Instantiate(particle, transform.position, transform.rotation);
				
				Destroy(this.gameObject);
			}
		}
	}
}
