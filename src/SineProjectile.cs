using UnityEngine;

public class SineProjectile : MonoBehaviour {
   
	float x, z, index, timer, offset;
    public float amplitude = 5.0f ;
	// Use this for initialization
	void Start () {
		offset = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Oscillates around the spawn z, one full cycle per second; x advances from zero, not from
		// the spawn point.
		z = amplitude * Mathf.Sin (2.0f * Mathf.PI* timer) + offset;
				x += amplitude * Time.deltaTime;
        timer += Time.deltaTime;
        
			transform.position = new Vector3(x, 0f, z);
        
				
	}   
}
