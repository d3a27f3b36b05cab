/*
 * Drives the player's car from on-screen pedal and gear controls. Start finds the Gas, Break,
 * Gearlevel and gear objects by name and pins them at fixed offsets from the right screen edge
 * through hcamera. It also reads the steer, engine and fourwheeldrive settings and creates a
 * looping idle engine sound. Update works only once isGameStarted(true) has been called and while
 * the car is neither paused nor in game over. Each frame it raycasts the mouse in the editor, or
 * every touch elsewhere, to set the gas and brake flags and flip the gear. It then turns those
 * flags into motor or brake torque on the four wheel colliders and animates the disks and tyres.
 * Pause holds the car with brake torque, and the first contact involving a "Collider"-tagged
 * collider reports a crash to the GamePlay object.
 */
using UnityEngine;
public class CarController : MonoBehaviour 
{
	public Transform[] wheels;
	
	public Transform[] frdisks;
	public Transform[] tyre;
	GameObject car;
	
	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break;
	
	public float enginePower;
	public float power;
	public float brake = 0;
	public float steer = 0;
	public bool isForwardGear ;
	private string gearstring = "Forward";
	
	int keypressed;
	
	public float maxSteer = 30f; // maximum steer angle the wheel can have
	public float divider = 30;
	public GameObject gas;
	public GameObject breakpad;
	public GameObject gear;
	public GameObject gear_base;
	
	public Camera hcamera;
	
	/// <summary>
	/// apply_gas and apply_brakes are intent flags: the input code sets them and the torque code
	/// later in the same Update reads them.
	/// </summary>
	bool front, back, apply_gas, apply_brakes, isPaused,animat;
	CarController carscript;
	
	Vector3 v3StartRot;
	Vector2 v2Axis;
	float fStartAngle;
	bool flag;
	
	private bool isCollisionEnable = true;
	bool EngineStart =true;
	
	Vector2 lastMousePosition = new Vector2(0, 0);
	public float totalRotation = 0f;
	private bool reachedMaxRotation = false;
	private bool isMouseUp = false;
	public bool soundPlay = true;
	public bool soundStopFlag = true;
	
	RuntimePlatform platform;
	
	RaycastHit hitt;
	public int i;
	private string previousCollider = string.Empty;
	RaycastHit hit, hit2;
	Ray ray;
	private bool isGameOver = false;
	WheelHit whit;
	
	public bool isFourWheelDrive;
	public bool isGameStart;
	public AudioClip sound_carIdle;
	public AudioSource carIdle_audio;
	public AudioClip crashsound;

	
	private float timeToCollide;

	private Texture2D handleTexture;

	RaycastHit hitinside;
	bool StartTheCar;

	public AudioClip Carignition;
	public GameObject StartTheCarText;
	public GameObject hornButton;
	public AudioClip hornSound;
	
	public float Brake;
	/// <summary>
	/// Latches on the first crash, so the game-over message and crash sound fire only once.
	/// </summary>
	private bool iscollided = false;
	
	bool touchDown;
	void Start () 
	{
		// Starting time for the half-second timer that Update uses to re-enable collisions.
		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		iscollided = false;
		rigidbody.centerOfMass = Center_of_Mass;
		
		isForwardGear = true;
		
		apply_gas = false;
		apply_brakes = false;

		// Update compares the platform to choose mouse or touch handling.
		platform = Application.platform;
		
		carscript = (CarController)transform.GetComponent("CarController");
		
		flag = false;
		
		gas = GameObject.Find("Gas");
		
		breakpad = GameObject.Find("Break");
		
		gear = GameObject.Find("Gearlevel");
		
		gear_base = GameObject.Find("Gear_Base");
		
		breakpad.transform.localScale = new Vector3(7.5f, 7.5f, 7f);
		
		gas.transform.localScale = new Vector3(4f, 4f, 4f);
		
		// Takes the gas pedal's screen point, replaces its x with a fixed offset from the right
		// edge and keeps y and depth, then converts back to world space. The brake and gear below
		// use offsets of 180 and 80.
		Vector3 gasPos = hcamera.WorldToScreenPoint(gas.transform.position);
		gasPos.x = Screen.width - Utils.getX(70f);
		Vector3 vGasPos = hcamera.ScreenToWorldPoint(gasPos);
		gas.transform.position = vGasPos;
		
		Vector3 breakPos = hcamera.WorldToScreenPoint(breakpad.transform.position);
		breakPos.x  = Screen.width - Utils.getX(180f);
		Vector3 vbreakPos = hcamera.ScreenToWorldPoint(breakPos);
		breakpad.transform.position = vbreakPos;
		
		Vector3 gearPos= hcamera.WorldToScreenPoint(GameObject.Find("gear").transform.position);
		gearPos.x  = Screen.width - Utils.getX(80);
		Vector3 vGear = hcamera.ScreenToWorldPoint(gearPos);
		GameObject.Find("gear").transform.position = vGear;
		
		// The default steer value 15 gives a divider of 18.
		divider =270f/ PlayerPrefs.GetInt("steer",15);
		// The engine value multiplies the ±0.6 pedal power, so the default 25 gives ±15 motor
		// torque.
		enginePower= PlayerPrefs.GetInt("engine",25);
		// Only a stored 1 enables four-wheel drive. A missing key reads as 0.
		if(PlayerPrefs.GetInt("fourwheeldrive")==1)
		{
			isFourWheelDrive= true;
		}
		else
		{
			isFourWheelDrive=false;
		}
		sound_carIdle = (AudioClip) Resources.Load("Sounds/Car Idle",typeof(AudioClip));
		handleTexture = (Texture2D) Resources.Load("handle",typeof(Texture2D));

		// The idle clip plays on a source added at runtime, and its pitch is raised and lowered
		// below to sound like engine revs.
		carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode= AudioRolloffMode.Linear;
		carIdle_audio.volume = 0.6f;
		carIdle_audio.loop =true;
		// Playback starts two seconds late, and the touch branch changes pitch and gas only while
		// the source is playing.
		carIdle_audio.PlayDelayed(2);
	}//----Start()
	public void SoundPlayOneTime()
	{
		soundPlay=false;
		soundStopFlag =true;
	}
	/// <summary>
	/// Stops the idle loop and resets both sound flags to the state SoundPlayOneTime reverses.
	/// </summary>
	public void SoundStop()
	{
		carIdle_audio.Stop();
		soundStopFlag = false;
		soundPlay = true;
	}
	/// <summary>
	/// Update does nothing until this is passed true.
	/// </summary>
	public void isGameStarted(bool temp)
	{
		isGameStart= temp;
	}
	
	public void Default() 
	{
		gear.animation.Play("GearUpAnimation");
	}
	
	void Update () {
		if (!isPaused&&!isGameOver&&isGameStart) 
		{
			ray= hcamera.ScreenPointToRay(Input.mousePosition);
			if(Input.touchCount>0)
			{
				ray= hcamera.ScreenPointToRay(Input.GetTouch (0).position);
				
			}

			// Restored every frame because braking moves the centre of mass to
			// Center_of_Mass_Break.
			rigidbody.centerOfMass = Center_of_Mass;
			
			// Both pedals return to their rest angle every frame, and the gas or brake branch
			// below tilts the active one to 65 degrees.
			gas.transform.localRotation = Quaternion.Euler(90, 180, 0);
			breakpad.transform.localRotation = Quaternion.Euler(90, 180, 0);
			
			power = 0;
			brake = 0;
			int c =0;
			
			Touch t ;
			int touchCount = Input.touchCount;
			if (touchCount == 0) 
			{
				// On mobile, no touches clears both flags. In the editor the flags persist until
				// the mouse button is released.
				if(platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer)
				{
					power = 0;
					brake = 0;
					apply_brakes = false;
					apply_gas = false;
				}
			} 
			touchDown = false;

			// Only the editors use the mouse. Every other platform goes through the touch branch.
			if (platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor) 
			{ 
				ray = hcamera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast (ray, out hit))
				{
					// GetMouseButton is true on every held frame, so gas stays on while the
					// pointer rests on the pedal. Brake and gear below use GetMouseButtonDown, so
					// they react once per press.
					if (Input.GetMouseButton(0))
					{

						if(hit.collider.gameObject == hornButton && !EngineStart)
						{
							audio.PlayOneShot(hornSound);
						}
						
						if(hit.collider.gameObject.name == "Gas")
						{
							apply_gas = true;
							apply_brakes = false;
							touchDown = true;
						}
					} 
					
					if(Input.GetMouseButtonDown(0))
					{
						if (hit.collider.gameObject.name == "Break") 
						{
							apply_brakes = true;
							apply_gas = false;
						}
						
						if(hit.collider.gameObject.name == "Gearlevel")
						{
							// The animation is chosen from the current gear before it flips:
							// pressing while in forward plays GearDown and switches to reverse.
							if(isForwardGear)
							{
								hit.collider.gameObject.animation.Play("GearDownAnimation");
							}
							else
							{
								hit.collider.gameObject.animation.Play("GearUpAnimation");
								
							}
							isForwardGear = !isForwardGear;
						}					
					}
				}
				// A release anywhere clears gas and brake.
				if(Input.GetMouseButtonUp(0))
				{
					power = 0;
					brake = 0;
					apply_brakes = false;
					apply_gas = false;
				} 
				
				// Pitch rises 0.01 per frame and stops once it passes 1.4. Release lowers it 0.02
				// per frame while above 1.0, so it can settle just under 1.0, for example 1.01
				// becomes 0.99.
				if(touchDown)
				{
					if(carIdle_audio.pitch <=1.4)
					{
						carIdle_audio.pitch +=0.01f;
					}
				}
				else if(!touchDown)
				{
					if(carIdle_audio.pitch >1.0f)
					{
						carIdle_audio.pitch -= 0.02f;
					}
					else if(carIdle_audio.pitch < 0.0f)
					{
						carIdle_audio.pitch = 0.0f;
					}
				}
			} 
			else 
			{
				bool gasTouched = false;
				for (; c < touchCount && !isGameOver; c++)
				{
					t = Input.GetTouch ( c );
					ray = hcamera.ScreenPointToRay ( t.position );

					if (Physics.Raycast (ray, out hit)) {
						// Presses are read per touch in index order, so a later touch on Break
						// clears gas that an earlier touch set in the same frame.
						if (t.phase == TouchPhase.Began) 
						{
							if(hit.collider.gameObject == hornButton && StartTheCar)
							{
								audio.PlayOneShot(hornSound);
							}
							
							if(hit.collider.gameObject.name == "Gas")
							{
								apply_gas = true;
								apply_brakes = false;
								touchDown  = true;
							}
							
							if (hit.collider.gameObject.name == "Break")
							{
								apply_brakes = true;
								apply_gas = false;
							} 
							
							if(hit.collider.gameObject.name == "Gearlevel")
							{
								if(isForwardGear)
								{
									hit.collider.gameObject.animation.Play("GearDownAnimation");
								}
								else
								{
									hit.collider.gameObject.animation.Play("GearUpAnimation");
									
								}
								isForwardGear = !isForwardGear;
							}
						} 
						// Lifting a finger off Gas or Break clears both flags. Ending a touch
						// anywhere else leaves them as they are.
						if (t.phase == TouchPhase.Ended) 
						{
							if (hit.collider.gameObject.name == "Gas" || hit.collider.gameObject.name == "Break") 
							{				
								power = 0;
								brake = 0;
								apply_brakes = false;
								apply_gas = false;
							}
						}//----- touch 
					}
				} 
				
				// The second pass ignores touch phase, so any finger still resting on Gas keeps
				// touchDown true for this frame.
				touchDown =false;
				for (c =0 ; c < touchCount && !isGameOver; c++)
				{
					t = Input.GetTouch ( c );
					ray = hcamera.ScreenPointToRay ( t.position );
					if(Physics.Raycast ( ray ,out hit))
					{
						if (hit.collider.gameObject.name == "Gas")
						{
							touchDown = true;
							break;
						}
					}
				}
				
				// Gas is re-asserted only while pitch is at most 1.4. Above that, apply_gas keeps
				// whatever value it already had.
				if(carIdle_audio.isPlaying && touchDown )
				{
					if(carIdle_audio.pitch  <= 1.4f)
					{
						carIdle_audio.pitch +=0.01f;
						apply_gas = true;
						apply_brakes = false;
					}
				}
				else if(carIdle_audio.isPlaying && !touchDown )
				{
					if(carIdle_audio.pitch >= 1.0f)
					{
						// Pitch falls back to 1.0 once the gas is released.
						carIdle_audio.pitch -= 0.02f;
						power = 0;
						brake = 0;
					}
					apply_gas =false;
				}
			}
			
			// Gas takes priority when both flags are set. Reverse gear gives -0.6.
			if (apply_gas) 
			{
				gas.transform.localRotation = Quaternion.Euler(65, 180, 0);
				
				if (isForwardGear) 
				{
					power = 0.6f;
				} 
				else
				{	
					power = -0.6f;
				}
			}
			else if (apply_brakes) 
			{
				
				breakpad.transform.localRotation = Quaternion.Euler(65, 180, 0);
				rigidbody.centerOfMass = Center_of_Mass_Break;
				// Brake torque scales with mass, for example 1500 kg gives 75.
				brake = rigidbody.mass*0.05f;
			}
			
			power = power*enginePower;
			// Only colliders 0 and 1 steer, and the front disks below mirror their angles.
			GetCollider(0).steerAngle =  steer;
			GetCollider(1).steerAngle =  steer;
			
			// Any positive brake zeroes drive on all four wheels. Otherwise brake torque is
			// cleared so the wheels can roll.
			if(brake > 0 ) 
			{
				GetCollider(0).brakeTorque=brake;
				GetCollider(1).brakeTorque=brake;
				GetCollider(2).brakeTorque=brake;
				GetCollider(3).brakeTorque=brake;
				
				// Braking cuts drive on all four wheels.
				GetCollider(0).motorTorque = 0;
				GetCollider(1).motorTorque = 0;
				GetCollider(2).motorTorque = 0;
				GetCollider(3).motorTorque = 0;
			} 
			else 
			{
				GetCollider(0).brakeTorque = 0;
				GetCollider(1).brakeTorque = 0;
				GetCollider(2).brakeTorque = 0;
				GetCollider(3).brakeTorque = 0;
				
				GetCollider(0).motorTorque=power;
				GetCollider(1).motorTorque=power;
				GetCollider(2).motorTorque=power;
				GetCollider(3).motorTorque=power;
				
				if(isFourWheelDrive)
				{
					GetCollider(0).motorTorque=power;
					GetCollider(1).motorTorque=power;
				}
			}
			
			
			// A "steering" value of 0 shows the collider steer angle on the disks. Any other value
			// turns them by accelerometer tilt, for example x = 0.5 gives 10 degrees.
			if (PlayerPrefs.GetInt("steering") == 0) 
			{
				frdisks[0].localRotation = Quaternion.Euler(0, GetCollider(0).steerAngle, 0);
				frdisks[1].localRotation =  Quaternion.Euler(0, GetCollider(1).steerAngle, 0);
			}
			else
			{
				
				frdisks[0].localRotation = Quaternion.Euler(0, Input.acceleration.x * 20, 0);
				frdisks[1].localRotation = Quaternion.Euler(0, Input.acceleration.x * 20, 0);
			}
			
			//---wheels
			tyre[0].Rotate(GetCollider(0).rpm*6*Time.deltaTime,0,0);
			tyre[1].Rotate(GetCollider(1).rpm*6*Time.deltaTime,0,0);
			tyre[2].Rotate(GetCollider(2).rpm*6*Time.deltaTime,0,0);
			tyre[3].Rotate(GetCollider(3).rpm*6*Time.deltaTime,0,0);
			
			// Collisions switch back on 0.5 seconds after timeToCollide was last refreshed in
			// OnCollisionEnter.
			if (Time.timeSinceLevelLoad - timeToCollide > 0.5f&&!isCollisionEnable) 
			{
				isCollisionEnable = true;
			}
		}}//---Update end
	public void stopAllSounds()
	{
		carIdle_audio.Stop();
	}
	
	WheelCollider GetCollider(int n) {
		return wheels[n].gameObject.GetComponent(typeof(WheelCollider)) as WheelCollider;
	}
	
	/// <summary>
	/// The holding torque is 0.9 times the mass, for example 1350 for 1500 kg. Because Update skips
	/// while paused, it stays applied until the next unpaused frame overwrites it.
	/// </summary>
	public void Pause(bool val)
	{
		isPaused=val;
		
		power=0;
		brake =0;
		
		apply_brakes = false;
		apply_gas = false;
		
		GetCollider(0).brakeTorque=rigidbody.mass*0.9f;
		GetCollider(1).brakeTorque=rigidbody.mass*0.9f;
		GetCollider(2).brakeTorque=rigidbody.mass*0.9f;
		GetCollider(3).brakeTorque=rigidbody.mass*0.9f;
		
		GetCollider(0).motorTorque = 0;
		GetCollider(1).motorTorque = 0;
		GetCollider(2).motorTorque = 0;
		GetCollider(3).motorTorque = 0;
	}
	
	
	/// <summary>
	/// A true value stops all further Update work.
	/// </summary>
	void SetGameOverWithCrash(bool val)
	{
		isGameOver =val;
	}
	
	void OnCollisionEnter(Collision collision)
	{
		
		// Terrain contacts, and any contact while collisions are off, only refresh the timer.
		if(isCollisionEnable && collision.collider.tag != "Terrain")
		{
			for(int i = 0; i < collision.contacts.Length; i++)
			{
				ContactPoint contact = collision.contacts[i];
				// A crash needs either collider of a contact point to be tagged "Collider".
				if(contact.thisCollider.tag == "Collider" || contact.otherCollider.tag == "Collider")
				{
					if(!iscollided)
					{
						GameObject GamePlay =GameObject.FindGameObjectWithTag("GamePlay");
						GamePlay.SendMessage("SetGameOverWithCrash",1);
						audio.PlayOneShot(crashsound);
						iscollided  = true;
						break;
					}
				} 
				
			}//-collider
			
		}
		else
		{
			timeToCollide = Time.timeSinceLevelLoad;
		}
	}
	
	void OnCollisionStay(Collision collision)
	{
		
	}
	/// <summary>
	/// These helpers check only the first touch and return false when there are no touches.
	/// </summary>
	bool isTouchDown()
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				return true;
			}
		}
		return false;
	}
	bool isTouchMoved()
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch (0).phase == TouchPhase.Moved)
			{
				return true;
			}
		}
		return false;
		
	}//----
	bool isTouchEnded()
	{
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				return true;
			}
		}
		return false;
	}//---
}
