/*
 * Tracks fuel burned while a wheel turns, draws a gauge image picked by how much has burned, and
 * ends the game when fuel runs out. OnGUI both draws and advances FuelCounter, so the burn rate
 * follows the number of GUI events rather than time. Entering a FUEL trigger resets the counter to
 * zero and hides the pickup's parent object.
 */
using UnityEngine;

public class FuelCalculator : MonoBehaviour {

	public WheelCollider Wc;
	float fuelindicatorCounter=1.5f;
	public Texture2D Fullfuel,LessThanfull,Half,LessThanHalf,FuelEnd;
	public float FullfuelValue,LessThanfullValue,Halfvalue,LessThanHalfValue,FuelEndvalue;
	public Texture2D FuelBackGround,FuelGun;
	private float FuelCounter;
	private bool FuelReset;
	public float FuelInLiters;
	Texture2D image;
	bool flag;
	public Texture2D FuelIdicator;
	bool gameOver=false;
	AudioClip grabsound,fuelwarning;
	// Use this for initialization
	void Start () 
	{
		FuelReset=false;
		SetImage=Fullfuel;
		grabsound=(AudioClip)Resources.Load("Sounds/FUEL GRABB",typeof(AudioClip));
		fuelwarning=(AudioClip)Resources.Load("Sounds/FUEL ALERT",typeof(AudioClip));

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(FuelReset)
		{
			FuelCounter=0;
			FuelReset=false;
		}
	}
	void OnTriggerEnter(Collider c)
	{
		if(c.collider.tag == "FUEL" && !GamePlayScript.isCrashed)
		{
			FuelCounter=0;
			audio.PlayOneShot(grabsound);
			SetImage=Fullfuel;
			c.gameObject.transform.parent.gameObject.SetActive(false);
		}
	}
	void OnGUI()
	{
		drawImages ();
		// Burning needs the wheel's rpm magnitude above 0.5, no pause, game over or crash, and
		// FuelInLiters still above the amount burned.
		if(Mathf.Abs(Wc.rpm)>0.5f && !GamePlayScript.isGamePaused && !GamePlayScript.isGameOver && !GamePlayScript.isCrashed && FuelInLiters>FuelCounter)
		{
		// The thresholds must ascend for each band to be reached in turn; with 2, 4, 6, 8 and 10,
		// a counter of 5 shows Half.
		if(FuelCounter<FullfuelValue)
		{
			FuelCounter+=0.01f;
			SetImage=Fullfuel;
		}
		else if(FuelCounter<LessThanfullValue)
		{
			FuelCounter+=0.01f;
			SetImage=LessThanfull;
		}
		else if(FuelCounter<Halfvalue)
		{
			FuelCounter+=0.01f;
			SetImage=Half;
		}
		else if(FuelCounter<LessThanHalfValue)
		{
			FuelCounter+=0.01f;
			SetImage=LessThanHalf;
		}
		else if(FuelCounter<FuelEndvalue)
		{
			FuelIndicator();
			FuelCounter+=0.01f;
				SetImage=FuelEnd;
			}
			else if(FuelCounter>FuelEndvalue && !gameOver)
			{
				// gameOver makes the crash message go out once.
				gameOver=true;
				GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash",1);
			}
			
		}
		
	}
	public Texture2D SetImage
	{
		get{return image;}
		set{image=value;}
	}
	void FuelIndicator()
	{
		// The counter falls from 1.5 by 0.01 per call (150 calls hidden), then climbs while the
		// warning is drawn until it passes 1.5, so hidden and shown phases alternate.
		if(fuelindicatorCounter>0 && !flag)
		{
			fuelindicatorCounter-=0.01f;	
		}
		else
		{
			// The warning sounds once as the flashing starts, not on every GUI event.
			if(!flag)
				audio.PlayOneShot(fuelwarning);
			flag=true;
			fuelindicatorCounter+=0.01f;
			GUI.DrawTexture(new Rect(Utils.getX(320),Utils.getY(200),FuelIdicator.width,FuelIdicator.height),FuelIdicator);	
			if(fuelindicatorCounter>1.5f)
			{
				flag=false;
				audio.PlayOneShot(fuelwarning);
			}
		}
	}
	void drawImages()
	{
		GUI.DrawTexture(new Rect(Utils.getX(180),Utils.getY(50),FuelBackGround.width,FuelBackGround.height),FuelBackGround);	
		GUI.DrawTexture(new Rect(Utils.getX(180),Utils.getY(50),SetImage.width,SetImage.height),SetImage);
		GUI.DrawTexture(new Rect(Utils.getX(182),Utils.getY(50),FuelGun.width,FuelGun.height),FuelGun);
	}
}
