/*
 * Each frame places a wheel mesh using a downward raycast from the WheelCollider's position along
 * its negative up axis.
 */
using UnityEngine;

public class Susupension : MonoBehaviour
{ 

	RaycastHit hit;
	WheelCollider Wheel ;
	public float suspension;
	public float radius;
	public Transform WheelMesh;
	WheelHit wh;
	Vector3 position;
	// Use this for initialization
	void Start ()
	{
		Wheel = transform.GetComponent<WheelCollider> ();
	}
	
	// Update is called once per frame
	void Update () {

		if(Physics.Raycast(Wheel.transform.position,-Wheel.transform.up,out hit,radius))
		{
			// If ground is within radius, the mesh centre sits one radius above the hit point.
			position = hit.point + Wheel.transform.up * radius;
		}
		else
		{
			// If there is no ground within reach, the mesh hangs suspension units below the
			// collider.
			position = Wheel.transform.position - Wheel.transform.up * suspension;

		}
		WheelMesh.position = position;
	}
}
