using UnityEngine;

public class CarRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spins 0.5 degrees per frame, so speed depends on frame rate.
		transform.Rotate(0,0.5f,0);
	}
}
