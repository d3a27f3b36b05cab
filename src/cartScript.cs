/*
 * Moves a cart forward every frame while turning it toward the current target in a looped list,
 * and spins its tyres; reaching the current target's trigger hides that target and reveals the
 * next.
 */
using UnityEngine;

public class cartScript : MonoBehaviour
{
	public int waypoint ;
	public Transform[] target;
	public Transform[] Tyres;
	public float speed = 2;
	[HideInInspector]public Quaternion rotation ;
	public Transform temp ;
	bool forStopAnimation;
	public Vector3 fwd;
	float horseSpeed;

	// Use this for initialization
	void Start ()
	{
		animation.Play("Horse_Run");
		// All three horse clips share layer 1, and the loop wrap mode set next applies to every
		// clip.
		animation["Horse_Run"].layer=1;
		animation["Horse_Idle"].layer=1;
		animation["Horse_Walk"].layer=1;
		animation.wrapMode = WrapMode.Loop;

		horseSpeed = 1.7f;
		}
	
	// Update is called once per frame
	void Update ()
	{
		temp = target[waypoint];
		if(!forStopAnimation)
			move(true,horseSpeed);
		foreach(Transform tyre in Tyres)
		{
			// Spins each tyre a fixed 7 degrees per frame around its local x axis.
			tyre.Rotate(7,0,0);
		}
	}
		
	void OnTriggerEnter(Collider other)
	{
		// Only the current waypoint's trigger moves the route on.
		if (other.transform != target[waypoint]) return;
		target[waypoint].gameObject.SetActive(false);
		waypoint++;
		// Wraps to zero after the last target, so the route loops; with 4 targets, the index runs
		// 0, 1, 2, 3, 0.
		if (waypoint == target.Length)
		{
			waypoint = 0;
		}
		target[waypoint].gameObject.SetActive(true);
	}

	Vector3 forward;
	void move(bool move,float speed)
	{
		if (move)
		{
			forward = transform.TransformDirection(Vector3.forward);
			rotation = Quaternion.LookRotation(temp.position - transform.position);
			// Turns only part of the way each frame, so the cart curves toward the target instead
			// of snapping to it.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
			transform.position += forward * speed;
			Debug.Log(speed);
		}
	}

}
