/*
 * Each instance writes its WheelCollider's grounded state every frame into the one static flag
 * chosen by Setwheel. All instances share these four flags.
 */
using UnityEngine;

public class wheelGrounded : MonoBehaviour
{
	public enum Wheels {FrontLeftWheel,FrontRightWheel,BackRightWheel,BackLeftWheel};
	WheelCollider currentWheel ;
	public Wheels Setwheel ;

	/// <summary>
	/// These are static, so each flag holds a single value shared by every instance in the scene.
	/// </summary>
	public static bool FLW ;
	public static bool FRW ;
	public static bool BRW ;
	public static bool BLW ;

	// Use this for initialization
	void Start ()
	{
		currentWheel = transform.GetComponent<WheelCollider> ();
		// Every instance sets all four flags to true, so a flag reads true until its own wheel's
		// next Update.
		FLW = FRW = BRW = BLW = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch(Setwheel)
		{
		case Wheels.FrontLeftWheel:
			
			if(currentWheel.isGrounded)
			{
				FLW = true;
			}
			else
			{
				FLW = false;
			}
			break;
			
		case Wheels.FrontRightWheel:
			
			if(currentWheel.isGrounded)
			{
				FRW = true;
			}
			else
			{
				FRW = false;
			}
			break;
			
		case Wheels.BackRightWheel:
			
			if(currentWheel.isGrounded)
			{
				BRW= true;
			}
			else
			{
				BRW = false;
			}
			break;
			
		case Wheels.BackLeftWheel:
			
			if(currentWheel.isGrounded)
			{
				BLW = true;
			}
			else
			{
				BLW = false;
			}
			
			break;
		}

	}
}
