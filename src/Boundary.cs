using UnityEngine;

public class Boundary : MonoBehaviour {
	GameObject player;
	PlayerPosition pos;
	public float scaleX = 100.0f;
	public float scaleZ = 100.0f;

	// Use this for initialization
	void Start () {
	
		player = GameObject.FindGameObjectWithTag ("Player");
		pos = player.GetComponent<PlayerPosition> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Runs when contact ends. setXPosition adds its argument, so with scaleX 100 a player leaving
	/// at x 55 reappears at x -45.
	/// </summary>
	void OnCollisionExit(Collision other)
	{

		//So we have reached the boundary, then we will move the player accordingly.
		//If the player crosses the boundary, the player is set on the opposite side.
		if (player.transform.position.x > 50f) 
		{
			pos.setXPosition(-scaleX);

		} 
		else if (player.transform.position.x < -50f) 
		{
			pos.setXPosition(scaleX);
		}
		if (player.transform.position.z > 50f) 
		{
			pos.setZPosition(-scaleZ);
		} 
		else if (player.transform.position.z < -50f) 
		{
			pos.setZPosition(scaleZ);
		}

	}
}
