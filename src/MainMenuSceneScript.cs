/*
 * Main menu: Start fades the camera in, prepares the Android exit dialog, starts looping menu
 * music, may show the rate-us dialog, and wires the feedback and more buttons. Update handles taps
 * by raycast: settings opens a driving-style panel whose steering and tilt choices store
 * PlayerPrefs "steering" as 0 or 1, the music button mutes or unmutes, and play fades out and
 * loads scene 1. The static disableButtons is shared by these handlers and is set while the panel
 * or the rate-us dialog is open, blocking settings, music and play taps.
 */
using UnityEngine;
using System.Collections;

public class MainMenuSceneScript : MonoBehaviour
{
	RateUsDialog rateusDialog;
	public Texture2D background_mainMenu;
	public Texture2D mainMenu_logo;
	public GUISkin skin_mainmenu_music;
	public GUISkin skin_mainmenu_sound;
	public GUISkin skin_mainmenu_play;
	public GUISkin skin_mainmenu_coinshop;
	public GUISkin skin_mainmenu_help;
	public GUISkin skin_mainmenu_more;
	public GUISkin skin_mainmenu_topapps;
	public GUISkin skin_mainmenu_feedback;
	
	private bool trig=false;
	private float time = 0;
	
	public AudioClip sound_touch;
	public AudioSource mainmenuSource;
	public Texture2D light1;
	public AudioClip Menubackground;
	public AudioClip soundvocal;
    public GameObject PlayButton ;
	GameObject FeedbackButton ;
	GameObject MoreButton;
	GameObject TopappsButton;
	GameObject leaderboard;
    public static bool disableButtons = false;
	
	public GameObject drivingstyle ;
	
	public GameObject tilt;
	public GameObject steering;
	
	public GameObject settings ;
	
	public GameObject MusicButton;
    public Sprite OffImage;
    public Sprite OnImage ;
	
	private bool SoundPlay ;
    /// <summary>
    /// Looks up the fade object by name and does nothing when none exists.
    /// </summary>
    private void findAndChangeCameraFadeObjectLayer()
    {
        GameObject cameraFade = GameObject.Find("iTween Camera Fade");
        if (cameraFade)
        {
            cameraFade.layer=0; //Set as Default layer so it'll render in the backgroun camera
        }
    }
#region Exit
	public Texture2D camratexture ;
	public Camera GuiCamera ;
	
	//call exit function
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
	void OnApplicationQuit()
	{
	}
#endregion  End

	/// <summary>
	/// Sets the unlocked level count to 20 and the keys car1 to car4 to 1, then saves.
	/// </summary>
	private void UnlockAll()
	{
		PlayerPrefs.SetInt("levels",20);//upto 20 levels
	
		for (int i = 1; i <=4; i++)
		{
			PlayerPrefs.SetInt("car"+i, 1);
		}
			
		PlayerPrefs.SetInt("unlock_all",1);
		PlayerPrefs.Save();
	}
	
	// Use this for initialization
	void Start () 
	{
	
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(iTween.Hash("amount", 0.8));
		#region Exit
		if(Application.platform == RuntimePlatform.Android)
		{
			// Asks the Java side to build its exit dialog now, so the Escape handler in Update can
			// show it later.
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}
		
		#endregion
		
		#region Steering
		// A missing key reads as 0 and is written back as 0, so the key is stored afterwards; a
		// stored 1 is rewritten unchanged.
		if (PlayerPrefs.GetInt("steering") == 0)
		{
		PlayerPrefs.SetInt("steering",0);
		}
		if (PlayerPrefs.GetInt("steering") == 1)
		{
		PlayerPrefs.SetInt("steering",1);
		}
		
		#endregion
		
		//background sound
		mainmenuSource=gameObject.AddComponent<AudioSource>();
		mainmenuSource.clip= Menubackground;
		mainmenuSource.loop=true;
		mainmenuSource.playOnAwake=true;
		mainmenuSource.rolloffMode=AudioRolloffMode.Linear;
		audio.Play();
		//end
		
        disableButtons = false;
        Screen.orientation = ScreenOrientation.Landscape;
        this.rateusDialog = new RateUsDialog();
        this.rateusDialog.RateUs_Button_Later_OnClick += new RateUsDialog.OnClickEvent(RateUs_Button_Later_OnClick);
        this.rateusDialog.RateUs_Button_Sure_OnClick += new RateUsDialog.OnClickEvent(RateUs_Button_Sure_OnClick);

        // The dialog appears only when "rateus" holds 2; resetting it to 0 keeps it from showing
        // on the next Start unless something sets 2 again.
        if (PlayerPrefs.GetInt("rateus", 0) == 2 && PlayerPrefs.GetInt("rateus", 0) != -1)
        {
            PlayerPrefs.SetInt("rateus", 0);
            this.time = Time.time;
            this.rateusDialog.Show();
            disableButtons = true;
        }
		PlayerPrefs.SetInt("ads",1);
		PlayerPrefs.Save();
	
		// Find returns null when a named object is absent, so these buttons must be in the scene
		// or the GetComponent call throws.
		GameObject.Find ("FeedbackButton").GetComponent<Button>().TouchDown_Click_Event += Feedback_ButtonClick ;
		GameObject.Find ("MoreButton").GetComponent<Button>().TouchDown_Click_Event += More_ButtonClick ;
		FeedbackButton = GameObject.Find ("FeedbackButton");
		MoreButton = GameObject.Find ("MoreButton");
		TopappsButton = GameObject.Find ("TopappsButton");
		leaderboard = GameObject.Find ("LeaderBoard");
        AdNetworkID_Android.LoadAdNetworks();
		AdNetworkID_Android.loadMainMenu();
	}
	public void f1()
	{
		iTween.RotateTo(PlayButton.transform.gameObject,iTween.Hash("rotation",new Vector3(0,0,10f),"time",2f,"easetype",iTween.EaseType.easeInOutBounce,"looptype",iTween.LoopType.pingPong));
	}
	
	private void Play_ButtonClick()
	{
	
        this.audio.PlayOneShot(this.sound_touch);
		
		iTween.CameraFadeTo(iTween.Hash("amount",0.8f,"time",0.3f));
		// The 0.3-second wait matches the fade time, so the scene loads once the screen has
		// darkened.
		StartCoroutine("wait");
	
	}
	IEnumerator wait()
	{
	    
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel(1);
	
			
	}
	
	private void Feedback_ButtonClick()
	{	
		Play_ButtonClickSound();
		AndroidJavaClass jc = 
		             new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("instance");
		jo.Call("sendEmail",AdNetworkID_Android.EMAIL_SUBJECT,AdNetworkID_Android.PACKAGE_NAME,AdNetworkID_Android.EMAIL_VERSION,AdNetworkID_Android.EMAIL_ID);
		
	}
	private void button_Leaderboard()
	{
		Play_ButtonClickSound();

	}
	private void More_ButtonClick()
	{
		Play_ButtonClickSound();
		Application.OpenURL ( AdNetworkID_Android.MORE_APPS_URL);
	}
	
	private void Store_ButtonClick()
	{
		Play_ButtonClickSound();
		Application.LoadLevel(3);
	}
	private void Topapps_ButtonClick()
	{
		Play_ButtonClickSound();
        if(Application.platform==RuntimePlatform.Android)
        {
		LeadBoltWrapper.LoadOfferWall();
        }
	}
	RaycastHit hit ;
	// Update is called once per frame
	void Update () 
    {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
		{
		
			if(hit.collider.gameObject==settings && !disableButtons)
			{
			drivingstyle.SetActive(true);
			disableButtons = true;
			}
			// Steering and tilt answer even while disableButtons is set, which lets them close the
			// panel that settings opened.
			if(hit.collider.gameObject==steering)
			{
			PlayerPrefs.SetInt("steering",0);
			disableButtons = false;
			drivingstyle.SetActive(false);
			}
            if (hit.collider.gameObject == tilt)
            {
                PlayerPrefs.SetInt("steering", 1);
                disableButtons = false;
                drivingstyle.SetActive(false);
            }
			if(hit.collider.gameObject==MusicButton && !disableButtons)
			{
				
				// SoundPlay false means the music is audible: a tap sets OnImage and volume 0, and
				// the next tap sets OffImage and volume 1, on the first AudioSource of this
				// object.
				if(SoundPlay==false)
				{
                MusicButton.GetComponent<SpriteRenderer>().sprite = OnImage;
				transform.GetComponent<AudioSource>().volume=0;
				SoundPlay=true;
				}
				else{
                    MusicButton.GetComponent<SpriteRenderer>().sprite = OffImage;
				transform.GetComponent<AudioSource>().volume=1;
				SoundPlay=false;
				}
			}
			
			
		}
		// The play button is tested with the GUI camera, not the main camera used above, so a tap
		// that the main camera's ray misses still reaches it.
		if(Input.GetMouseButtonDown(0) && !disableButtons && Mybutton.HitChecker(PlayButton,GuiCamera))
		{
			Play_ButtonClick();
		}
		
		
		
		
		// exitClassObject is created only on Android, which this platform check matches.
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			AdMob.showInterstitial();
			exitClassObject.Call("ShowExitDialog");
		}
		
	}
    void OnGUI()
    {
        // GUI.enabled is restored before the dialog draws, so the dialog's buttons stay clickable.
        if (this.rateusDialog != null && this.rateusDialog.isShown)
        {
            GUI.enabled = false;
        }
        if (this.rateusDialog != null && this.rateusDialog.isShown)
        {
            GUI.enabled = true;
            this.rateusDialog.OnGUI();
        }
    }
    private void Play_ButtonClickSound()
    {
        this.audio.PlayOneShot(this.sound_touch);
    }
    private void RateUs_Button_Sure_OnClick()
    {
        // Stores -1 so the check in Start, which needs 2, no longer matches, then opens the store
        // page for the package.
        PlayerPrefs.SetInt("rateus", -1);
        PlayerPrefs.Save();
        this.rateusDialog.Hide();
        Play_ButtonClickSound();
        disableButtons = false;
        Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
    }
    private void RateUs_Button_Later_OnClick()
    {
        this.rateusDialog.Hide();
        Play_ButtonClickSound();
        // Later leaves "rateus" at the 0 that Start stored, and only closes the dialog and
        // re-enables the buttons.
        disableButtons = false;
    }
}
