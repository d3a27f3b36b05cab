using UnityEngine;

public class move : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Turns 30 full turns around z, again and again, at 15 degrees a second.
		iTween.RotateBy(this.gameObject,iTween.Hash("z", 30f, "looptype", iTween.LoopType.loop,"speed",15f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
