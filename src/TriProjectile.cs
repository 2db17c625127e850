/*
 * Every fireDelay seconds spawns three projectiles that share this object's rotation, placed one
 * unit straight ahead and 45 degrees to either side.
 */
using UnityEngine;

public class TriProjectile : MonoBehaviour {
	Vector3 offset1 = new Vector3 (0f,0f,1f);
	/// <summary>
	/// Both components are sqrt(2)/2, about 0.707, giving a unit vector 45 degrees right of
	/// forward; offset3 mirrors it to the left.
	/// </summary>
	Vector3 offset2 = new Vector3 (Mathf.Sqrt (2f) / 2,0f,Mathf.Sqrt (2f) / 2);
	Vector3 offset3 = new Vector3 (- (Mathf.Sqrt (2f) / 2),0f,Mathf.Sqrt (2f) / 2);
	public float fireDelay = 0.7f;
	public GameObject projectile;
	float timer;
	// Use this for initialization
	void Start () {
	
	}
	
	void Update ()
	{
		timer += Time.deltaTime;
		
		if (timer > fireDelay)
		{
			timer = 0f;
			Vector3 world = transform.rotation * offset1;
			Object.Instantiate(projectile, transform.position + world, transform.rotation);
			world = transform.rotation * offset2;
			Object.Instantiate(projectile, transform.position + world, transform.rotation);
			world = transform.rotation * offset3;
			Object.Instantiate(projectile, transform.position + world, transform.rotation);
		}
	}
}
