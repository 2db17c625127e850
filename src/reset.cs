using UnityEngine;

/// <summary>
/// Both hooks are empty, so this component does nothing when attached.
/// </summary>
public class reset : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
