/*
 * While all four wheelGrounded flags say the car is airborne, spins this transform about Y. After
 * 0.7 seconds in the air it hides the inside camera. On landing it resets the rotation and the
 * timer, and shows the camera again only if it had hidden it.
 */
using UnityEngine;

public class CarCmaeraRotation : MonoBehaviour {

	bool once;
	public Camera InsideCamera;
	float delaytime;

	// Use this for initialization
	void Start () 
	{
		once =false;
		delaytime=0.7f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!wheelGrounded.FLW && !wheelGrounded.BLW &&!wheelGrounded.FRW &&!wheelGrounded.BRW) 
		{
			// The spin is 1.5 degrees per frame and is not scaled by deltaTime.
			transform.Rotate(0,1.5f,0);
			if(delaytime>0)
			{
				delaytime -= Time.deltaTime;
			}
			else if(InsideCamera.gameObject.activeSelf)
			{
				InsideCamera.gameObject.SetActive(false);
				// once is set only when the inside camera was actually active, so landing never
				// turns on a camera the player had off.
				once =true;
			}
		} else {
			transform.localRotation = Quaternion.Euler(0, 0, 0);
			delaytime=0.7f;
			if(once)
			{
				InsideCamera.gameObject.SetActive(true);
				once = false;
			}
		}

	}
}
