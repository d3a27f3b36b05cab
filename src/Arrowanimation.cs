using UnityEngine;

public class Arrowanimation : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Fades alpha between its current value and 0.5 over one second, restarting from the start
		// value on every loop.
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.5f,"time",1f,"looptype",iTween.LoopType.loop));
	}
}
