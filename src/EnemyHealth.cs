using UnityEngine;

/// <summary>
/// Starts at 10 hit points; this class only stores the value.
/// </summary>
public class EnemyHealth : MonoBehaviour {
	public int Health = 10;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
