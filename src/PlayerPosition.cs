/*
 * Shifts this object along x or z by the given amount, adding to the position rather than setting
 * it.
 */
using UnityEngine;

public class PlayerPosition : MonoBehaviour {

	public void setXPosition(float x) 
	{
		Vector3 t = this.transform.position;
		t.x += x;
		this.transform.position = t;
	}

	public void setZPosition(float z)
	{
		Vector3 t = this.transform.position;
		t.z += z;
		this.transform.position = t;
	}
	
}
