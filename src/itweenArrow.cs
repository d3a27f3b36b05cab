using UnityEngine;

public class itweenArrow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Starts a looping fade toward half alpha.
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0.5f, "time",0.9f,"looptype", iTween.LoopType.loop,"easetype", iTween.EaseType.easeOutBack));
	}
	
	// Update is called once per frame
	void Update () {

	}
}
