using System;
using UnityEngine;

/// <summary>
/// On-screen steering wheel driven by touch, mouse or keyboard; total holds the wheel rotation in
/// degrees, clamped to -270..270, and is fed to carScript.steer divided by carScript.divider.
/// </summary>
public class Rotation : MonoBehaviour
{
	bool flag ;			//when touch began
	bool isMouseUp;		//to move the steering back to 0 position
	Rect steeringRect;	//for steering
	Rect steeringRect2;

	// rotation vector
	Vector2 p1;
	Vector2 p2;
	float angle2;
	float angle1;

	public Texture2D texture_steering;

	// x & y position of the steering
	float stx;
	float sty;

	// total rotation of the stering
	float total;
	float prevtotal;

	bool isClockwise;

	//for carController Script
	CarController carScript;
	
	/// <summary>
	/// When false the wheel is still updated but not drawn.
	/// </summary>
	public static bool stopsteer=true;
	
	// for pause condition
	bool isPaused;

	// for getting the Platform
	RuntimePlatform Platform;

	RaycastHit hit;
	RaycastHit hit2;

	int  steeringFingerId;
	
	void Pause(bool val)
	{
		isPaused = val;
	}

	// Use this for initialization
	void Start()
	{
		//getting the texture for the steering Stick
		texture_steering = (Texture2D) Resources.Load("steering",typeof(Texture2D));
		// opsition of the steering
		sty = Utils.getY(200);
		stx = Utils.getX(20);	
		flag = false;

		// getting the CarController component
		carScript = (CarController)transform.GetComponent ("CarController");

		// getting the steering
		steeringRect = new Rect(stx, sty, (Utils.getX(texture_steering.width)), (Utils.getX(texture_steering.height)));
		// Hit area for touches, wider and taller than the drawn wheel so a finger slightly off the
		// texture still grabs it.
		steeringRect2 = new Rect(0, sty-30, (Utils.getX(texture_steering.width +60)), (Utils.getY(texture_steering.height +140)));
		// getting the plratform 
		Platform = Application.platform;
	}

	// Update is called once per frame
	void Update()
	{
		// While paused no input is read and the wheel does not spring back.
		if(!isPaused)
		{
			//for android, ios or windows phone
			int count =  Input.touchCount;
			if(Platform == RuntimePlatform.OSXEditor || Platform == RuntimePlatform.WindowsEditor) 
			{
				// Keys add 8 degrees per frame at full axis; the drag path is skipped entirely for
				// keys.
				if (Input.GetAxis("Horizontal") > 0 )
				{
					isMouseUp = false;
					total += Input.GetAxis("Horizontal")*8;
					carScript.steer = total/carScript.divider;
				}

				if (Input.GetAxis("Horizontal") < 0 )
				{
					isMouseUp = false;
					total += Input.GetAxis("Horizontal")*8;
					carScript.steer = total/carScript.divider;
				}


				if (Input.GetMouseButtonDown(0))
				{
					OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}

				if (Input.GetMouseButton(0))
				{
					OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}

				else if (Input.GetMouseButtonUp(0))
				{
					OnUp();
				}
			}
			else
			{
				// With no touches at all the wheel is released, so a lost Ended event cannot leave
				// it stuck.
				if(count == 0)
				{
					OnUp();
				}
				
				// for 2 or more touches
				for (int k=0;k<Input.touchCount;k++)
				{
					Touch T = Input.GetTouch(k);

					if (T.phase == TouchPhase.Began && isInBounds(T.position))
					{
						OnDown(T.position);
						// Remembers the finger, not its index, since indices shift when other
						// fingers lift; only that finger's release starts the spring-back.
						steeringFingerId = T.fingerId;
					}

					if (T.phase == TouchPhase.Moved && isInBounds(T.position))
					{
						OnDrag(T.position);
					}

					else if (T.phase == TouchPhase.Ended)
					{
						if(T.fingerId == steeringFingerId)
						{
							OnUp();
						}
					}

					else if (T.phase == TouchPhase.Canceled && T.fingerId == steeringFingerId)
					{
						OnUp();
					}
				}
			}

			// Spring-back: moves total toward 0 by a screen-scaled step each frame, snapping to 0
			// when it crosses so it never overshoots.
			if (isMouseUp)
			{
				if(total> 0)
				{
					
					// On an 800-wide screen this is 14 degrees per frame.
					total -= Utils.getX(14);
					
					if(total < 0)
					{
						total =0;
						isMouseUp = false;
					}
					
					carScript.steer = total/carScript.divider;
				}
				else if(total < 0)
				{
					
					total += Utils.getX(14);
					
					if(total > 0)
					{
						total =0;
						isMouseUp = false;
					}
					
					carScript.steer = total/carScript.divider;
				}
			}
		}
	}

	// to check if the touch is in the steering rect or not
	bool isInBounds(Vector2 position)
	{
		// Touch y grows upward while GUI rects grow downward, so y is flipped before testing.
		Vector2 pos = new Vector2(position.x, Screen.height - position.y);
		return steeringRect2.Contains(pos); 
	}


	// for steering
	void OnDown(Vector2 touch)
	{
		isMouseUp = false;
		p1 = touch;
		// The pivot is the wheel centre in touch space, hence Screen.height minus the GUI y.
		angle1 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width/2, Screen.height - sty - steeringRect.height/2), p1);
	}

	void OnDrag(Vector2 touch)
	{
		angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width/2, Screen.height -  sty - steeringRect.height/2), touch);

		// Clamp before adding the new delta; OnGUI clamps again so the drawn angle stays in range.
		if(total > 270)
		{
			total = 270;
		}
		if (total < -270)
		{
			total = -270;
		}
		
		int val = (int) angle1;
		int val2 =(int) angle2;
		
		// Rotation is only added when both angles share a sign, so a drag that crosses the Atan2
		// wrap at ±180 or the 0 line adds nothing that frame.
		if (val !=val2)
		{
			//when both angle are negative
			if (val < 0 && val2 < 0 )
			{
				total = total + (Mathf.Abs(val2)) - (Mathf.Abs(val));
				carScript.steer = total/carScript.divider;
			}
			
			//when both angle is Positive
			if (val > 0 && val2 > 0 )
			{
				total = total + (Mathf.Abs(val)) - (Mathf.Abs(val2));
				carScript.steer = total/carScript.divider;
			}
			
			if (total >= prevtotal )
			{
				isClockwise = true; 
			}
			
			else if (total <= prevtotal )
			{
				isClockwise = false; 
			}
			
			prevtotal = total;
		}
		
		// The current angle becomes the reference for the next drag frame.
		angle1 = angle2;
		p1=touch;
		
	}

	void OnUp()
	{
		// Syncs the reference angle so the next press starts from no delta.
		angle1 = angle2 ;
		isMouseUp = true;
	}
	
	//get angle bw 2 points(vector2)
	float GetAngleOfLineBetweenTwoPoints(Vector2 p1,Vector2 p2)
	{
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;
		// Returns degrees in -180..180.
		return (float)(Mathf.Atan2(yDiff , xDiff ) * (180.0 / Mathf.PI));
	}

	void OnGUI()
	{
		if(transform != null)
		{

			if(total > 270)
			{
				total = 270;
			}
			
			if (total < -270)
			{
				total = -270;
			}
			
			// GUI.depth = hierarchy Layering of GUI objects
			GUI.color = new Color32(255, 255, 255, 150);
			GUI.depth = 2;
			
			// for rotating steering image
			GUI.color = new Color32(255, 255, 255, 255);
			// Rotates everything drawn after this in the same OnGUI call around the wheel centre.
			GUIUtility.RotateAroundPivot (total, new Vector2 (stx + steeringRect.width/2, sty + steeringRect.height/2));
			if(stopsteer){
				GUI.DrawTexture(steeringRect,texture_steering);
			}
			
		}
		
	}
}
