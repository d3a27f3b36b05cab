using UnityEngine;

/// <summary>
/// A reset button sets the car's Z roll back to zero, which rights a flipped car while keeping its
/// heading.
/// </summary>
public class ResetCAr : MonoBehaviour {

	public Camera Hcamera;
	public GameObject ResetButton ;
	
	private Quaternion axisAlignRot;
	float angle;
	Vector3 Endrotation;
	
	// Use this for initialization
	void Start ()
	{
		Endrotation = new Vector3();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0))
		{
		
		if(Mybutton.HitChecker(ResetButton,Hcamera))
		{
		// X and Y are kept, so only the roll is removed.
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,0);
		}
		}
	
	
	}
}
