/*
 * Fires projectiles aimed at the Player-tagged object and moves this object toward it every frame.
 * Once timer passes shotDelay, one shot fires per frame until shotCount reaches shotCap; the frame
 * that finds the cap resets both counters and the wait starts over.
 */
using UnityEngine;

public class FireBasedOnPlayerLocation : MonoBehaviour {
	public Vector3 offset = new Vector3(0f, 0f, 1f);
	public float directOffset = 10.0f;
	public float shotDelay = 5.0f;
	public GameObject player;
	public GameObject projectile;
	float timer;
	float movementTimer = 100.0f;
	public float movementDelay = 3.0f;
	public float speed = 3.0f; //Enemey Ship's Movement Speed
	public int shotCap = 200;
	int shotCount = 0;
	EnemyHealth health;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		health = GetComponent<EnemyHealth> ();
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if (timer > shotDelay) 
		{
			if(shotCount < shotCap)
			{
				shotCount++;
			Vector3 direction =  player.transform.position - transform.position;
			
			// Only the horizontal length is used, e.g. (3,0,4) gives 5, so x and z become 0.6 and
			// 0.8 and, with directOffset 10, the shot spawns (6,0,8) away.
			float mag = Mathf.Sqrt (direction.x * direction.x + direction.z * direction.z);
			if (mag != 0) 
			{
				direction.x /= mag;
				direction.z /= mag;
			}
			
			Vector3 world = direction * directOffset;
			
			Object.Instantiate (projectile, transform.localPosition + world, Quaternion.LookRotation( direction));
			
			}
			else
			{
				timer =0f;
				shotCount = 0;
			}
				}
		transform.position = Vector3.MoveTowards (transform.position, player.transform.position, speed * Time.deltaTime);
	}
}
