/*
 * Drives a traffic car around a closed loop of waypoint transforms with no player input. Start
 * turns on apply_gas, and while it is set, every Update applies the same motor torque to all four
 * wheel colliders, spins the tyre meshes from the collider rpm, and turns the body toward the
 * current waypoint. When the car's trigger meets that waypoint, OnTriggerEnter hides it, moves the
 * index on, wraps it at the end of the array and shows the next one. wheels and tyre need at least
 * four entries, and target must not be empty.
 */
using UnityEngine;

public class AutoCarController : MonoBehaviour {

	public float maxSteer = 30; // maximum steer angle the wheel can have
	public float divider = 30;
	public Transform[] wheels;
	public Transform[] frdisks;
	public Transform[] tyre;
	public float enginePower;
	public float power;
	public float brake = 0;
	public float steer = 0;
	public bool isForwardGear ;
	
	bool apply_gas;
	bool apply_brakes;
	
	[HideInInspector]
	public int waypoint;
	public Vector3 CenterOfMAss;
	public Transform[] target;
	public Transform temp;
	
	public Quaternion rotation;

	void Start () {


		apply_gas = true;
		apply_brakes = false;
		// Converts the stored "steer" setting into a divisor, for example the default 15 gives 270
		// / 15 = 18.
		divider =270f/ PlayerPrefs.GetInt("steer",15);

		rigidbody.centerOfMass = CenterOfMAss;
		transform.tag="traffic";
	}//----Start()
	
	void Update () {

			if (apply_gas) {
				// power is reset to 0.6 every frame before CollidersPower scales it, so the
				// scaling never compounds; with enginePower 25 each wheel gets 15.
				power = 0.6f;
				CollidersPower();
				WheelRotation();
				
				// temp holds the waypoint that move() turns toward this frame.
				temp = target[waypoint];
				move (true);
				
				
			}	
		
	}//---Update
	
	WheelCollider GetCollider(int n) {
		return wheels[n].gameObject.GetComponent(typeof(WheelCollider)) as WheelCollider;
	}
	void OnTriggerEnter(Collider other)
	{
		// Only the current waypoint's trigger moves the route on.
		if (other.transform != target[waypoint]) return;
		target[waypoint].gameObject.SetActive(false);
		waypoint++;
		// The index wraps back to zero, for example with three targets, 2 becomes 3, which equals
		// the length, so it becomes 0.
		if(waypoint== target.Length)
		{
			waypoint=0;
		}
		target[waypoint].gameObject.SetActive(true);
	}
	void move(bool move)
	{
		if(move)
		{
			rotation= Quaternion.LookRotation(temp.position-transform.position);
			// Slerp with t = deltaTime * 2 closes part of the remaining angle each frame, about 3%
			// at 60 fps, so the turn eases in and is never instant.
			transform.rotation=Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*2);			
		}
	}
	void CollidersPower() {
		power = power*enginePower;
		
		GetCollider(0).motorTorque=power;
		GetCollider(1).motorTorque=power;
		GetCollider(2).motorTorque=power;
		GetCollider(3).motorTorque=power;
	}
	void WheelRotation()
	{
		// rpm * 6 is degrees per second (360 / 60), so 100 rpm at 60 fps spins the tyre 10 degrees
		// this frame.
		tyre[0].Rotate(GetCollider(0).rpm*6*Time.deltaTime,0,0);
		tyre[1].Rotate(GetCollider(1).rpm*6*Time.deltaTime,0,0);
		tyre[2].Rotate(GetCollider(2).rpm*6*Time.deltaTime,0,0);
		tyre[3].Rotate(GetCollider(3).rpm*6*Time.deltaTime,0,0);
	}



}//---------AutoCarController---------
