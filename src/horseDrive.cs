using UnityEngine;

/// <summary>
/// Pushes the object forward a fixed step every frame.
/// </summary>
public class horseDrive : MonoBehaviour
{
		Vector3 forward ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		forward = transform.TransformDirection(Vector3.forward);
		transform.position += forward * 0.55f;
	}
}
