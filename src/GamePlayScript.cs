/*
 * Runs one driving level. Start activates only the car named "Truck1" among objects tagged
 * "Hummer", loads sounds, builds the game timer and the IMGUI pause, exit and restart dialogs,
 * then slides the level label in with iTween. The tween callbacks chain f1, which resumes play,
 * and f2, which starts the timer and tells the car the game began. Pause and the confirmation
 * dialogs toggle the static isGamePaused flag and Time.timeScale. SetGameOverWithCrash ends the
 * run as a crash (1), completion (2) or time up (3), scores it and writes progress to PlayerPrefs,
 * while Update raycasts clicks onto the 3D game-over buttons.
 */
using System.Collections;
using UnityEngine;

public class GamePlayScript : MonoBehaviour {
	/// <summary>
	/// Static, so the value outlives scene reloads. SetGameOverWithCrash indexes its life bonus
	/// table with life-1, so values 1 to 6 pick an entry and 0 or less falls back to the first one.
	/// </summary>
	public static int life = 5;

	/// <summary>
	/// Shared static state, cleared by ResetGame at each Start and set by SetGameOverWithCrash.
	/// isGameOver makes Restart and Main Menu load scenes at once instead of opening confirmation
	/// dialogs.
	/// </summary>
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isCrashed;

	private GameObject selectedCar;
	private ArrayList cars_array;

	private int totalcash;
	private int totalcoins;
	private int highscore;

	private int level;
	private bool isGameStarted;

	Texture2D bg_transparent;
	public GameObject loading;

	public GameObject GameOverDialogue;
	public Sprite timeup;
	public Sprite crashed;
	public Sprite Completed;

	public GameObject Cashshow;
	public GameObject Timeshow;
	public GameObject Mainmenu;
	public GameObject Restart;
	public GameObject Next;

	public GameObject  leaderBoard;
	public GameObject submitScore;
	public Camera hcamera;
	RaycastHit hit=new RaycastHit();

	[HideInInspector]
	public static bool StopSteer=false;

	private SmoothFollow smoothfollow;

	public TextMesh Total;
	public TextMesh Got;

	private int Counter=0;

	private AudioClip sound_ignition;
	private AudioClip sound_win;
	private AudioClip sound_fail;
	private AudioClip sound_star;
	private AudioClip sound_touch;
	private AudioClip sound_crash;
	private AudioClip sound_coinMixer;

	private int formula;

	/// <summary>
	/// Per-level tables indexed by Application.loadedLevel - 4, so the twenty entries cover scene
	/// indices 4 to 23. Level_BestTime and Level_WorstTime feed the score's time term and the star
	/// thresholds.
	/// </summary>
	private int[]  Level_BestTime;
	private int[]  Level_WorstTime;
	private int[] CoinDelay_Array;

	private Texture2D levelName;
	GameObject coin;
	GameObject label;
	GameObject[] Cars;
	/// <summary>
	/// Target count for each level, shown after the slash in Total next to Counter.
	/// </summary>
	private int[] AchievementsInLevels;

	
	private int showUnlockDialog = 0;
	private bool showHintDialog = false;
	
	
	/// <summary>
	/// Clears the static flags, which would otherwise keep their values from the previous scene. It
	/// also resumes gameTimer, so it must run after CreateGameTimer. The totalcash read here
	/// replaces the value Start read from the "score" key.
	/// </summary>
	private void ResetGame() {
		isGameOver = false;
		isGamePaused = false;
		isCrashed = false;

		totalcash = PlayerPrefs.GetInt("cash", 0);
		totalcoins = 0;
		gameTimer.Resume();
		isGameStarted = false;
	}

	void Start () {
		AdMob.StopAdMob();

		Counter = 0;
		GetComponent<Camera>().farClipPlane = 200f;
		smoothfollow = transform.gameObject.GetComponent<SmoothFollow>();
		
		// The scene index drives every lookup: label textures use level-3, so scene 4 loads
		// Names/l1, and the arrays use loadedLevel-4.
		level = Application.loadedLevel;
		Debug.Log(level);

		Got.text = Counter.ToString();
		
		label = GameObject.Find ("Label");
		
		GUITexture gt = (GUITexture)label.GetComponent(typeof(GUITexture));
		AchievementsInLevels = new int[]			 {3, 4, 4, 4, 3, 3, 3, 3, 4, 5, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6};

		gt.texture = (Texture2D) Resources.Load("Names/l"+(level-3), typeof(Texture2D));

		Level_BestTime =           new int[] {15, 18, 20, 23, 18, 18, 25, 20, 26, 19, 34, 42, 30, 42, 42, 32, 23, 28, 44, 34};
		Level_WorstTime =		       new int[] {30, 30, 30, 120, 60, 30, 50, 50, 55, 35, 50, 50, 60, 120, 120, 120, 60, 60, 120, 120};
		CoinDelay_Array =	      new int[] {10, 10, 10, 10, 10, 17, 20, 17, 18, 15, 23, 21, 20, 21, 30, 35, 18, 20, 27, 27};
		
		levelName = (Texture2D) Resources.Load("Names/l"+(level-3), typeof(Texture2D));

		string selectCar = "Truck1";

		Screen.orientation = ScreenOrientation.LandscapeLeft;

		Total.text = @" / " + AchievementsInLevels[Application.loadedLevel-4].ToString();
		PlayerPrefs.SetFloat("gametime", 2000);
		Cars = GameObject.FindGameObjectsWithTag("Hummer");
		
		// Only the car whose name matches stays active. If none matches, selectedCar stays null
		// and the SetTarget call below fails on it.
		foreach(GameObject car in Cars) {
			if(car.name == selectCar) {
				selectedCar = car;
				selectedCar.SetActive(true);
			}
			else {
				car.SetActive(false);
			}				
		}
		smoothfollow.SetTarget(selectedCar.transform);
		
		sound_ignition = (AudioClip)Resources.Load("Sounds/car1", typeof(AudioClip));
		sound_win = (AudioClip)Resources.Load("Sounds/win", typeof(AudioClip));
		sound_fail = (AudioClip)Resources.Load("Sounds/fail", typeof(AudioClip));
		sound_star = (AudioClip)Resources.Load("Sounds/star", typeof(AudioClip));
		sound_touch = (AudioClip)Resources.Load("Sounds/click", typeof(AudioClip));
		sound_crash = (AudioClip)Resources.Load("Sounds/crash", typeof(AudioClip));
		sound_coinMixer = (AudioClip)Resources.Load("Sounds/coins_mixdown5", typeof(AudioClip));
		
		transform.gameObject.AddComponent(typeof(AudioSource));		
		transform.GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
		
		cars_array = new ArrayList();

		totalcash = PlayerPrefs.GetInt("score", 0);
		totalcoins = 0;		
		PlayerPrefs.SetInt("car1", 1);

		// Timer and GameTimer objects are built as templates that CreateTimer and CreateGameTimer
		// clone. The game timer clone is made while its template is still active, and both
		// templates are then deactivated so only the clone runs.
		prefab_timer = new GameObject("Timer");
		prefab_timer.AddComponent("Timer");
		
		prefab_game_timer = new GameObject("GameTimer");
		prefab_game_timer.AddComponent("GameTimer");
		// Must be created before ResetGame below, which calls gameTimer.Resume.
		gameTimer = CreateGameTimer(200);
		
		prefab_game_timer.SetActive(false);
		prefab_timer.SetActive(false);
		

		gameGUI = new GameGUI();
		gameGUI.MainMenu_Button_Pause_OnClick += new GameGUI.OnClickEvent(MainMenu_Button_Pause_OnClick);
		
		pauseDialog = new GamePauseDialog();
		pauseDialog.Button_Restart_OnClick += new GamePauseDialog.OnClickEvent(Button_Restart_OnClick);
		pauseDialog.Button_Resume_OnClick += new GamePauseDialog.OnClickEvent(Button_Resume_OnClick);
		pauseDialog.Button_MainMenu_OnClick += new GamePauseDialog.OnClickEvent(Button_MainMenu_OnClick);
		

		exitDialog = new ConfirmationExitDialog();
		exitDialog.Exit_Button_Yes_OnClick += new ConfirmationExitDialog.OnClickEvent(Exit_Button_Yes_OnClick);
		exitDialog.Exit_Button_No_OnClick += new ConfirmationExitDialog.OnClickEvent(Exit_Button_No_OnClick);

		restartDialog = new ConfirmationRestartDialog();
		restartDialog.Restart_Button_Yes_OnClick += new ConfirmationRestartDialog.OnClickEvent(Restart_Button_Yes_OnClick);
		restartDialog.Restart_Button_No_OnClick += new ConfirmationRestartDialog.OnClickEvent(Restart_Button_No_OnClick);
		
		bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));
		
		skin_font = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
		
		ResetGame();
		transform.tag = "GamePlay";
		// When the label finishes sliding to getX(0.2), iTween calls f1 on this GameObject, which
		// starts the rest of the opening sequence.
		iTween.MoveTo(label, iTween.Hash("x",Utils.getX(0.2f),"easetype", "easeInOutBack","loopType", "none","oncomplete","f1", "oncompletetarget", (transform.gameObject)));	
		
		skin_font.label.fontSize = (int)Utils.getY(20f);

		// Scales the loading indicator's x for aspect ratio relative to an 800x480 layout. At
		// 800x480 the factor is 0.6*1.667 = 1, while at 1920x1080 an x of 10 becomes 10*0.6*1.778
		// ≈ 10.7.
		float lp=loading.transform.localPosition.x*480f/800f*Screen.width/Screen.height;
		loading.transform.localPosition = new Vector3(lp, loading.transform.localPosition.y, loading.transform.localPosition.z);

	}

	/// <summary>
	/// Plays the ignition sound and resumes the car right away, then queues the label to slide off
	/// after 2 seconds. That second tween calls f2, so the timer begins only once the slide-off
	/// finishes.
	/// </summary>
	public void f1() {

		iTween.MoveTo(label, iTween.Hash("x",Utils.getX(2.0f), "easetype","easeInOutBack","delay",2f,"oncomplete","f2", "oncompletetarget",(transform.gameObject)));
		
		transform.GetComponent<AudioSource>().PlayOneShot(sound_ignition);

		Rotation.stopsteer=true;
		ResumeGame();
	}

	/// <summary>
	/// Last step of the opening chain. Setting isGameStarted here is what lets the pause button
	/// take effect.
	/// </summary>
	private void f2() {
		
		gameTimer.StartTime();
		isGameStarted=true;
		selectedCar.GetComponent<CarController>().SendMessage("isGameStarted",true);
	}

	/// <summary>
	/// Replaces the coin total rather than adding to it. Any value of 1 or more lets a completed
	/// level grant its box reward.
	/// </summary>
	private void Coin_Tick(int coins) {
		totalcoins = coins;		
	}

	private void Audio_Star() {
		transform.GetComponent<AudioSource>().PlayOneShot(sound_star);
	}

	/// <summary>
	/// Counter starts at 0 in Start and is shown against the per-level target in Total.
	/// </summary>
	public void AchievementsAdd() {

		Counter++;
		Got.text = Counter.ToString();
	}
	
	void Button_Next_OnClick() {

		loading.SetActive(true);

		Play_ButtonClickSound();
		Application.LoadLevel(Application.loadedLevel+1);

	}
	
	/// <summary>
	/// After game over the scene reloads at once; during play the pause dialog is swapped for a
	/// restart confirmation.
	/// </summary>
	void Button_Restart_OnClick() {
		Play_ButtonClickSound();

		if (isGameOver) {
			gameTimer.Pause();
			  
			// Time.timeScale is global and outlives the scene load, so it is reset to 1 before
			// reloading.
			Time.timeScale = 1f;
			Application.LoadLevel(Application.loadedLevel);
			
		}
		else {
			restartDialog.Show();
			pauseDialog.Hide();
		}	

	}

	void Restart_Button_Yes_OnClick() {
		Rotation.stopsteer=true;
		Play_ButtonClickSound();
		
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevel);
	}
	/// <summary>
	/// Returns to the pause dialog; the game stays paused.
	/// </summary>
	void Restart_Button_No_OnClick() {
		Play_ButtonClickSound();
		
		restartDialog.Hide();
		pauseDialog.Show();
	}
	void Button_MainMenu_OnClick() {

		Play_ButtonClickSound();
		
		if (isGameOver) {

			loading.SetActive(true);


			// A stored value of -1 stops this counter. Any other value goes up by one each time
			// the player exits to scene 0, the menu.
			if(PlayerPrefs.GetInt ("rateus", 0) != -1) {
				PlayerPrefs.SetInt ("rateus",PlayerPrefs.GetInt("rateus", 0) + 1);	
			}	
			
			PlayerPrefs.SetInt ("ad_flag", 2);						
			PlayerPrefs.Save();

			Time.timeScale = 1f;
			Application.LoadLevel(0);
		}
		else {
			exitDialog.Show();
			pauseDialog.Hide();
		}	

	}
	
	void Button_Resume_OnClick() {
		Play_ButtonClickSound();

		Rotation.stopsteer=true;
		pauseDialog.Hide();

		isGamePaused = false;
		ResumeGame();

		Time.timeScale = 1f;
	}



	
	/// <summary>
	/// Ignored until f2 has run. Pausing freezes the timer, sends Pause to the car and sets
	/// Time.timeScale to 0. That also stalls WaitForSeconds coroutines until Resume, Restart or
	/// Exit sets the scale back to 1.
	/// </summary>
	void MainMenu_Button_Pause_OnClick() {
		if(isGameStarted) {
			Rotation.stopsteer=false;

			Play_ButtonClickSound();

			pauseDialog.Show();
			
			isGamePaused = true;
			PauseGame();
			
			Time.timeScale = 0f;

			// The interstitial is requested only on an Android device, not in the editor.
			if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
				HZInterstitialAd.show("default");
			}
		} 

	}
	
	/// <summary>
	/// Same exit as Button_MainMenu_OnClick after game over, reached here through the exit
	/// confirmation.
	/// </summary>
	void Exit_Button_Yes_OnClick() {	

		loading.SetActive(true);


		Play_ButtonClickSound();
		
		if(PlayerPrefs.GetInt ("rateus", 0) != -1) {
			PlayerPrefs.SetInt ("rateus",PlayerPrefs.GetInt("rateus", 0) + 1);	
		}	
		
		PlayerPrefs.SetInt ("ad_flag", 2);						
		PlayerPrefs.Save();
		
		Time.timeScale = 1f;
		Application.LoadLevel(0);
	}
	
	void Exit_Button_No_OnClick() {
		Play_ButtonClickSound();
		
		exitDialog.Hide();
		pauseDialog.Show();
	}
	
	void PauseGame() {
		gameTimer.Pause();
		StopGameObjects(true);
	}
	
	void ResumeGame() {
		gameTimer.Resume();
		StopGameObjects(false);
	}
	
	/// <summary>
	/// Pause and resume reach only gameTimer and the selected car's CarController through its Pause
	/// message.
	/// </summary>
	void StopGameObjects(bool stop) {
		selectedCar.GetComponent<CarController>().SendMessage("Pause", stop);
	}
	
	void RateUs_Button_Sure_OnClick() {
		Play_ButtonClickSound();
		

	}
	
	void Button_Continue_OnClick() {
		Play_ButtonClickSound();

	}
	
	/// <summary>
	/// Crash result panel, delayed 0.2 s. SetGameOverWithCrash zeroes this level's cash_level right
	/// after starting the coroutine, so Cashshow reads 0 here. Timeshow reads the time string saved
	/// earlier in the same call.
	/// </summary>
	IEnumerator wait () 
	{ 
		yield return new WaitForSeconds(0.2f);
		Cashshow.SetActive(true);
		GameOverDialogue.transform.GetChild(0).gameObject.SetActive(true);
		GameOverDialogue.transform.GetChild(2).gameObject.SetActive(true);		
		GameOverDialogue.transform.GetChild(2).transform.localPosition =new Vector3 (1.1f, -0.5950193f, -0.01385f);
		GameOverDialogue.GetComponent<SpriteRenderer>().sprite = crashed;
		
		Cashshow.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cash_level" + (Application.loadedLevel - 4)).ToString();	
		Timeshow.SetActive(true);
		Timeshow.GetComponent<TextMesh>().text = PlayerPrefs.GetString("time");	
	} 



	/// <summary>
	/// Scores the run from elapsed time, level, life and the stored carscore, then branches on val:
	/// 1 is a crash, 2 a completion with rewards, 3 a time up. Other values only save the time and
	/// show the dialog.
	/// </summary>
	public void SetGameOverWithCrash(int val) {
		Rotation.stopsteer=false;
		// The game-over dialog appears 1.5 s later, the same delay CarAndCamera uses when
		// FinalTouch starts it.
		StartCoroutine(GameCompletionWait(1.5f));

		int finaltime = gameTimer.GetElapsedTime();
		PlayerPrefs.SetString("time", finaltime + " sec");
		// Elapsed seconds are split into minutes and seconds: 135 becomes mm 2 and ss 15.
		PlayerPrefs.SetInt("mm",finaltime/60);
		PlayerPrefs.SetInt("ss",finaltime%60);
		Handheld.Vibrate();
		
		int levelScore = (Application.loadedLevel-3) * 100;
		// Worst time minus elapsed, divided by 60, times 100. At scene 10 (index 6, worst 50) a 35
		// s finish gives (15/60)*100 = 25. Finishing slower than the worst time makes this
		// negative.
		float timeScore = (((Level_WorstTime[Application.loadedLevel - 4] - finaltime)/60f) * 100);
		int carScore = PlayerPrefs.GetInt("carscore");	
		
		
		int[] lifeScore = new int[]{25, 50, 100, 100, 100, 100};
		
		// Indices 0 to 4 get no life bonus. At scene 10 with life 5 the sum is 700 + 25 +
		// lifeScore[4] of 100 + carscore.
		if(Application.loadedLevel - 4 <= 4)
			formula = levelScore + (int)timeScore + carScore;
		else if(life  > 0)
			formula = levelScore + (int)timeScore + lifeScore[life-1] + carScore;
		else
			formula = levelScore + (int)timeScore + lifeScore[0] + carScore;
		// A slow finish scores nothing rather than taking cash away.
		if(formula < 0)
			formula = 0;
		

		// Each of the three outcomes sets this flag, so the ad call below runs after any of them
		// on Android.
		bool loadInterstitial = false;
		if(val == 1) {
			FinalTouch();
			selectedCar.GetComponent("CarController").SendMessage("isGameStarted",false);
			
			StartCoroutine ("wait"); 

			selectedCar.GetComponent("CarController").SendMessage("stopAllSounds");
			isCrashed = true;
			isGameOver = true;			
			
			transform.GetComponent<AudioSource>().PlayOneShot(sound_fail);
			
			// A crash earns nothing for this level; completion below stores formula*10 under the
			// same key.
			PlayerPrefs.SetInt("cash_level" + (Application.loadedLevel - 4),0);
			PlayerPrefs.Save();
			
			loadInterstitial = true;
			
		}
		else if(val == 2) {
			FinalTouch();
			
			GameOverDialogue.GetComponent<SpriteRenderer>().sprite = Completed;
			leaderBoard.gameObject.SetActive(true);
			GameOverDialogue.transform.GetChild(0).gameObject.SetActive(true);
			GameOverDialogue.transform.GetChild(2).gameObject.SetActive(true);
			
			// Scenes below 23 show child 1. At scene 23, the last index the twenty-entry tables
			// cover, child 2 is moved instead to the same position that crash and time up use.
			if(Application.loadedLevel < 23) {
				GameOverDialogue.transform.GetChild(1).gameObject.SetActive(true);
			}
			else {
				GameOverDialogue.transform.GetChild(2).transform.localPosition = new Vector3 (1.1f, -0.5950193f, -0.01385f);
			}			
			
			// Only completion adds cash, at formula*10, so a formula of 850 adds 8500.
			PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") +  formula*10);
			
			// Unlocks the next level number: finishing scene 10 (level 7) raises a stored 7 or
			// lower to 8 and never lowers a higher value.
			if(PlayerPrefs.GetInt("levels",1) <= Application.loadedLevel - 3) {
				PlayerPrefs.SetInt("levels",Application.loadedLevel-3+1);
			}
			
			PlayerPrefs.SetInt("cash_level" + (Application.loadedLevel - 4),formula*10);
			PlayerPrefs.Save();
			
			isGameOver = true;
			isCrashed = false;
			// Star thresholds are four times the table values. At index 6, best 25 and worst 50
			// give 100 and 200, so up to 100 s earns 3 stars, up to 150 s earns 2, and anything
			// slower earns 1.
			int bestTime = 4*Level_BestTime[level-4];
			int WorstTime = 4*Level_WorstTime[level-4];		
			
			// -1 marks that no time is recorded, so the first completion is stored as is; after
			// that only a faster time replaces it.
			if(PlayerPrefs.GetInt ("time_level" + (Application.loadedLevel - 4),-1) == -1) {
				PlayerPrefs.SetInt ("time_level" + (Application.loadedLevel - 4),finaltime);	
				PlayerPrefs.Save();
			}
			
			if(finaltime < PlayerPrefs.GetInt ("time_level" + (Application.loadedLevel - 4),0)) {
				PlayerPrefs.SetInt ("time_level" + (Application.loadedLevel - 4),finaltime);	
				PlayerPrefs.Save();
			}
			if(finaltime <= bestTime) {
				Cashshow.SetActive(true);
				
				Cashshow.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cash_level" + (Application.loadedLevel - 4)).ToString();	

				Timeshow.SetActive(true);
				Timeshow.GetComponent<TextMesh>().text = PlayerPrefs.GetString("time");	

				if(level-4 >= 5) {
					// Box rewards apply from index 5 on and need at least one coin. The box level
					// only rises, and each upgrade adds the full tier amount to coins, so going
					// from box 1 to box 3 adds another 300.
					if(PlayerPrefs.GetInt("box_level" + (Application.loadedLevel - 4),0) < 3 && totalcoins >=1) {
						PlayerPrefs.SetInt("box_level" + (Application.loadedLevel - 4),3);
						PlayerPrefs.SetInt("coins_level" + (Application.loadedLevel - 4),300);	
						PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 300);
					}
				}
				
				// Stars only go up; a slower run never lowers a stored rating.
				if(PlayerPrefs.GetInt("level_star" + (Application.loadedLevel - 4),0) < 3) {
					PlayerPrefs.SetInt("level_star" + (Application.loadedLevel - 4), 3);
				}
			}
			else if(finaltime <= bestTime + (WorstTime-bestTime)/2) {	
				Cashshow.SetActive(true);
				
				Cashshow.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cash_level" + (Application.loadedLevel - 4)).ToString();	
				Timeshow.SetActive(true);
				Timeshow.GetComponent<TextMesh>().text = PlayerPrefs.GetString("time");	

				if(level-4 >= 5) {
					if(PlayerPrefs.GetInt("box_level" + (Application.loadedLevel - 4),0) < 2 && totalcoins >=1) {
						PlayerPrefs.SetInt("box_level" + (Application.loadedLevel - 4),2);
						PlayerPrefs.SetInt("coins_level" + (Application.loadedLevel - 4),200);	
						PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
					}
				}
				
				if(PlayerPrefs.GetInt("level_star" + (Application.loadedLevel - 4),0) < 2) {
					PlayerPrefs.SetInt("level_star" + (Application.loadedLevel - 4), 2);
				}
			}
			else if(finaltime > bestTime + (WorstTime-bestTime)/2) {
				Cashshow.SetActive(true);
				
				Cashshow.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cash_level" + (Application.loadedLevel - 4)).ToString();	
				Timeshow.SetActive(true);
				Timeshow.GetComponent<TextMesh>().text = PlayerPrefs.GetString("time");	


					if(level-4 >= 5) {
					if(PlayerPrefs.GetInt("box_level" + (Application.loadedLevel - 4),0) < 1  && totalcoins >=1) {
						PlayerPrefs.SetInt("box_level" + (Application.loadedLevel - 4),1);
						PlayerPrefs.SetInt("coins_level" + (Application.loadedLevel - 4),100);	
						PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 100);
					}
				}
				
				// Writes 1 only when the stored value is 0 or 1, so a stored 2 or 3 is kept.
				if(PlayerPrefs.GetInt("level_star" + (Application.loadedLevel - 4),0) < 2) {
					PlayerPrefs.SetInt("level_star" + (Application.loadedLevel - 4), 1);
				}
			}
			
			PlayerPrefs.Save();
			
			loadInterstitial = true;
			transform.GetComponent<AudioSource>().PlayOneShot(sound_win);				
		}

		else if(val == 3) {
			FinalTouch();

			GameOverDialogue.GetComponent<SpriteRenderer>().sprite = timeup;
			GameOverDialogue.transform.GetChild(0).gameObject.SetActive(true);
			GameOverDialogue.transform.GetChild(2).gameObject.SetActive(true);	
			GameOverDialogue.transform.GetChild(2).transform.localPosition =new Vector3 (1.1f, -0.5950193f, -0.01385f);
			PlayerPrefs.SetInt("cash_level" + (Application.loadedLevel - 4),0);
			PlayerPrefs.Save();
			
			transform.GetComponent<AudioSource>().PlayOneShot(sound_fail);

			Cashshow.SetActive(true);
			
			Cashshow.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cash_level" + (Application.loadedLevel - 4)).ToString();	
			Timeshow.SetActive(true);
			Timeshow.GetComponent<TextMesh>().text = PlayerPrefs.GetString("time");	

			loadInterstitial = true;
		}		

		if(loadInterstitial && Application.platform == RuntimePlatform.Android) {
			AdNetwork.showChartboost("Default");
			Debug.Log("*** Chartboost Interstitial() Called  ");
		}
		
		PlayerPrefs.Save();		
		
		
	}

	
	/// <summary>
	/// Escape is Android's back key and opens the pause dialog. The raycast runs every frame but
	/// acts only on the frame the primary button goes down, matching the hit collider's object
	/// against each game-over button.
	/// </summary>
	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
			MainMenu_Button_Pause_OnClick();
		}		

		Ray ray = hcamera.ScreenPointToRay (Input.mousePosition);

		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) {

			if(hit.collider.gameObject==Restart)
			{

				Button_Restart_OnClick();

			}

			if(hit.collider.gameObject==Mainmenu)
			{
		
				Button_MainMenu_OnClick();
			}

			if(hit.collider.gameObject==Next)
			{
			
				Button_Next_OnClick();
			}

			if(hit.collider.gameObject==leaderBoard)
			{
				Play_ButtonClickSound();
				button_Leaderboard();
			}

		}
	}
	
	void button_Leaderboard(){
		
	}
	
	private Timer CreateTimer(int delay_) {
		GameObject gameObj = (GameObject)Instantiate(prefab_timer,Vector3.zero, Quaternion.identity);
		Timer timer = gameObj.GetComponent("Timer") as Timer;
		timer.SetTimeDuration(delay_);		
		return timer;
	}
		
	/// <summary>
	/// Freezes the camera in place by disabling SmoothFollow. CarAndCamera then pauses and hides
	/// the car after 1.5 s.
	/// </summary>
	private void FinalTouch() {

		GetComponent<SmoothFollow>().enabled = false;
		StartCoroutine("CarAndCamera");
		
	}
	
	IEnumerator CarAndCamera() {
		yield return new WaitForSeconds(1.5f);
		StopGameObjects(true);	
		selectedCar.SetActive(false);
	}


	IEnumerator GameCompletionWait(float t)
	{
		yield return new WaitForSeconds(t);
		GameOverDialogue.SetActive(true);
	}
	
	/// <summary>
	/// Clones the prefab_game_timer template and sets its duration. The template must be active
	/// when cloned, or the clone starts inactive.
	/// </summary>
	private GameTimer CreateGameTimer(int delay_) {
		GameObject gameObj = (GameObject)Instantiate(prefab_game_timer,Vector3.zero, Quaternion.identity);
		GameTimer timer = gameObj.GetComponent("GameTimer") as GameTimer;
		timer.SetTimeDuration(delay_);
		return timer;
	}

	/// <summary>
	/// Draws gameGUI first, then each shown dialog over the full-screen bg_transparent texture;
	/// several can draw in one frame if several are shown. The font size set here replaces the one
	/// set in Start on every call.
	/// </summary>
	void OnGUI () {

		gameGUI.OnGUI();
		GUI.skin = skin_font;
	
		skin_font.label.normal.textColor = Color.white;
		
		skin_font.label.fontSize = (int)Utils.getX(13f);
		
		GUI.depth = 1;
		
		if(pauseDialog.isShown) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width,Screen.height), bg_transparent);
			pauseDialog.OnGUI();
		}
		
		if(exitDialog.isShown) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width,Screen.height), bg_transparent);
			exitDialog.OnGUI();
		}
		
	
		
		if(restartDialog.isShown) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width,Screen.height), bg_transparent);
			restartDialog.OnGUI();
		}
		

	}

	void Play_ButtonClickSound() {
		
		transform.GetComponent<AudioSource>().PlayOneShot(sound_touch);
	}
	public GameGUI gameGUI;
	private GameTimer gameTimer;	
	private GameObject prefab_timer;
	private GameObject prefab_game_timer;
	GUISkin skin_font;
	
	#region Dialog Fields
	private GamePauseDialog pauseDialog;
	private GameOverDialog gameOverDialog;
	private ConfirmationExitDialog exitDialog;
	private ConfirmationRestartDialog restartDialog;
	#endregion
}
