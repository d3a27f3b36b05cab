/*
 * Parking check: each frame that is neither crashed nor paused casts a ray 50 units down along the
 * object's local up axis. While the ray lands on an object named "Parking", DetectionBar is shown
 * and grows. Landing anywhere else resets the bar to zero width and returns temp to its saved
 * position.
 */
using UnityEngine;

public class Parking : MonoBehaviour {

	protected RaycastHit hit ;
	
	private Vector3 up ;
	public GameObject DetectionBar ;
	
	private bool complete ;

	public GameObject temp;
	private Vector3 currentScale ;
	private Vector3 currentPosition;
	// Use this for initialization
	void Start ()
	{
		complete = true;
		DetectionBar.transform.localScale = new Vector3(0,DetectionBar.transform.localScale.y,DetectionBar.transform.localScale.z);
		currentScale = new Vector3(0.8f,0.8f,0.8f);
		temp.transform.localScale = currentScale;
		currentPosition = temp.transform.position;
		temp.SetActive (false);
		Debug.Log (temp.gameObject.name);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	up = transform.TransformDirection(Vector3.up);
	if(!GamePlayScript.isCrashed && !GamePlayScript.isGamePaused)
		{
		if (Physics.Raycast(transform.position,  -up, out hit,50)) {
			if(hit.collider.gameObject.name == "Parking" && complete)
			{
				DetectionBar.SetActive(true);
			}
			else 
			{
				DetectionBar.transform.localScale = new Vector3(0,DetectionBar.transform.localScale.y,DetectionBar.transform.localScale.z);
				temp.transform.position = currentPosition;
				DetectionBar.SetActive (false);
				temp.SetActive (false);
			}
		}
		if(DetectionBar.activeSelf == true && complete==true)
		{
			// The bar grows 0.3 a second, so reaching 0.5 takes about 1.7 seconds of unbroken
			// contact, while temp slides 2.3 units a second.
			if(DetectionBar.transform.localScale.x < 0.5f)
			{
			Debug.Log ("Enter");
			DetectionBar.transform.localScale += Vector3.right*0.3f*Time.deltaTime;
			temp.transform.Translate(2.3f*Time.deltaTime,0,0);
			}
			else
			{
				DetectionBar.SetActive (false);
				temp.SetActive (false);
				temp.transform.position = currentPosition;
				// Clearing complete sends the raycast branch to its reset path from then on, so
				// the game-over message with 2 goes out once.
				complete =false;
				GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 2);
			}
		}
	}
	
	}
}
