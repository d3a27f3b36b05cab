using UnityEngine;

public class itweenScripts : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Slides the object to a fixed x over half a second.
		iTween.MoveTo(this.gameObject, iTween.Hash("x", -343.5116f, "time", 0.5f, "easetype",iTween.EaseType.easeInBounce));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
