using UnityEngine;

public class move : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Rotates 30 degrees around z repeatedly at a fixed speed.
		iTween.RotateBy(this.gameObject,iTween.Hash("z", 30f, "looptype", iTween.LoopType.loop,"speed",15f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
