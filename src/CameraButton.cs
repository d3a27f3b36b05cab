/*
 * Cycles through four camera setups, one step each time a click's raycast from hcamera hits the
 * Camerabutton object. Each step changes the distance and height of the SmoothFollow component on
 * "Main Camera", or toggles the inside camera, and then sets the state for the next click. Start
 * needs an object named "Main Camera" that carries SmoothFollow.
 */
using UnityEngine;

public class CameraButton : MonoBehaviour {
	
	public enum CameraEnums {Away, Upside, inside,standard};
	public CameraEnums cameraenums;
	private GameObject mainCamera;
	private SmoothFollow smoothfollow;
	public Camera insidecamera;

	public Camera hcamera;
	public GameObject Camerabutton;
	RaycastHit hit;
	
	
	// Use this for initialization
	void Start () 
	{
		// Starting in Away means the first click sets distance 13. The second sets 15 and 11, the
		// third switches on the inside camera, and the fourth switches it off and restores 9 and
		// 4.
		cameraenums = CameraEnums.Away;
		mainCamera = GameObject.Find("Main Camera");
		smoothfollow = mainCamera.GetComponent<SmoothFollow>();
	}
	
	
	
	void Update () 
	{
		Ray ray = hcamera.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown (0))
		{
			if (Physics.Raycast (ray, out hit)) 
			{
				if (hit.collider.gameObject == Camerabutton)
				{
					switch (cameraenums) 
					{
					case CameraEnums.Away:
						smoothfollow.distance = 13;
						cameraenums = CameraEnums.Upside;
						break;
					case CameraEnums.Upside:
						smoothfollow.distance = 15;
						smoothfollow.height = 11;
						cameraenums = CameraEnums.inside;
						break;
					case CameraEnums.inside:
						// The inside camera is turned on over the follow camera, whose distance
						// and height stay as the previous click left them.
						insidecamera.gameObject.SetActive(true);
						cameraenums= CameraEnums.standard;
						break;
					case CameraEnums.standard:
						insidecamera.gameObject.SetActive(false);
						smoothfollow.distance = 9;
						smoothfollow.height = 4;
						cameraenums = CameraEnums.Away;
						break;
					}
				}
			}

		}
	}//----
}
