using UnityEngine;

/// <summary>
/// Turns toward the current target; forward motion comes from elsewhere.
/// </summary>
public class waypoints : MonoBehaviour
{
	//Variables for the waypoints Caller
	[HideInInspector]public int waypoint ;
	public Transform[] target;
	public Quaternion rotation ;
	public Transform temp ;

	// Use this for initialization
	void Start ()
	{
		// Tags itself so others can identify it as traffic.
		transform.tag = "traffic";
	}
	
	// Update is called once per frame
	void Update ()
	{
		temp = target[waypoint];
		move(true);
	}

	void OnTriggerEnter(Collider other)
	{
		// Only the current waypoint's trigger moves the route on.
		if (other.transform != target[waypoint]) return;
		target[waypoint].gameObject.SetActive(false);
		// Advances and wraps the waypoint, keeping only the current target active.
		waypoint++;
		if (waypoint == target.Length)
		{
			waypoint = 0;
		}
		target[waypoint].gameObject.SetActive(true);
	}
	
	void move(bool move)
	{
		if (move)
		{
			rotation = Quaternion.LookRotation(temp.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
		}
	}

}
