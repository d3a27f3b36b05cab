using UnityEngine;

public class ResetPosition : MonoBehaviour {

	public float UpperValue;
	// Use this for initialization
	void Start () {
		// Places the object straight above its parent's origin, UpperValue units up, replacing any
		// x and z offset.
		transform.localPosition = Vector3.up * UpperValue;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
