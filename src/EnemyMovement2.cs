using UnityEngine;

/// <summary>
/// Both hooks are empty, so this component adds no behaviour.
/// </summary>
public class EnemyMovement2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
