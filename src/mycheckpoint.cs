/*
 * Counts checkpoint triggers this object passes. Each one hides the checkpoint, plays a sound,
 * adds an achievement and shows the next entry in chckpnt. The last one sends SetGameOverWithCrash
 * with 2 to the GamePlay object unless isCrashed is set.
 */
using UnityEngine;

public class mycheckpoint : MonoBehaviour {

	public Transform[] chckpnt;

	AudioClip checkpointSound;

	// Use this for initialization
	void Start () {
		checkpointSound=(AudioClip)Resources.Load("Sounds/RingPass",typeof(AudioClip));
		AudioSource aud = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		aud.rolloffMode = AudioRolloffMode.Linear;
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	int count ;
	void OnTriggerEnter(Collider col)
	{
		if(col.collider.tag == "CheckPoints")
		{

			col.gameObject.SetActive(false);
			AudioSource.PlayClipAtPoint(checkpointSound, transform.position);
			 GameObject.FindGameObjectWithTag("GamePlay").GetComponent<GamePlayScript>().AchievementsAdd();
			count ++ ;
			// count equals chckpnt.Length only after the final checkpoint, for example the third
			// of three.
			if(count == chckpnt.Length && !GamePlayScript.isCrashed)
			{
				GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash",2);
			}
			// This guard keeps the index within chckpnt once the last checkpoint has been passed.
			if(chckpnt.Length> count)
			{
				chckpnt[count].gameObject.SetActive(true);
			}
		}
	}
}
