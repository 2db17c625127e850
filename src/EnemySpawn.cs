using UnityEngine;

public class EnemySpawn : MonoBehaviour {
	public float spawnTime = 5.0f;
	public GameObject spawner;
	float timer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if (timer > spawnTime) 
		{
			// Resetting to zero drops the overshoot, so each spawn waits slightly over spawnTime.
			timer = 0f;

			Object.Instantiate (spawner, transform.position, transform.rotation);
		}
	}
}
