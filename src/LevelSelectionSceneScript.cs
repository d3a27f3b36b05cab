/*
 * Level picker: taps are raycast from the main camera, and an unlocked picture loads its scene
 * while a locked one slides in a dialog whose first child closes it. The unlocked count lives in
 * PlayerPrefs "levels", set to 1 when it reads 0, so the first level is open on a first run. While
 * the dialog is up, IsShowLevelLockDialogue blocks picture and back taps until the slide-out tween
 * calls Checking.
 */
using UnityEngine;

public class LevelSelectionSceneScript : MonoBehaviour
{	
	public AudioClip sound_touch;
	RaycastHit hit ;
	public GameObject[] LevelPictures;
	
	public GameObject levelLockedDialogue;
	public GameObject[] Locks;

	public GameObject Backbutton;	
	public GameObject loading;
	
	private int totalLevels = 20;
	private int unlockedLevels ;
	private int selectedLevel;
	private bool IsShowLevelLockDialogue;

	void Start () 
	{
		if(PlayerPrefs.GetInt("levels",0)==0)
		{
			PlayerPrefs.SetInt("levels",1);
		}
		unlockedLevels = PlayerPrefs.GetInt("levels");
		LevelLockDisplay(unlockedLevels);
	
	}
	// Update is called once per frame
	void Update () 
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray, out hit))
			{	
				for (int i = 0; i < LevelPictures.Length; i++) 
				{
					if(hit.collider.gameObject == LevelPictures[i].gameObject && !IsShowLevelLockDialogue)
					{
						CheckLevelLocked(i);
					}
				}
				if(hit.collider.gameObject == levelLockedDialogue.transform.GetChild(0).gameObject)
				{
					audio.PlayOneShot(sound_touch);
					// Slides the dialog away; iTween then calls Checking on this object, which
					// clears the flag and hides the dialog.
					iTween.MoveTo (levelLockedDialogue.gameObject, iTween.Hash("y",-19.01344f,"time",0.4f,"easetype",iTween.EaseType.easeInBack,"oncomplete","Checking","oncompletetarget",gameObject));
					levelLockedDialogue.transform.GetChild (0).gameObject.SetActive(false);
				
				}
				if(hit.collider.gameObject == Backbutton && !IsShowLevelLockDialogue)
				{
					audio.PlayOneShot(sound_touch);
					IsShowLevelLockDialogue = false;
					Application.LoadLevel(0); //mainmenu level
				}
			}
		}
	}
	
	public void sound_click()
	{
		audio.PlayOneShot(sound_touch);
	}
	
	public void CheckLevelLocked(int index)
	{
		audio.PlayOneShot(sound_touch);
		if(index<unlockedLevels)  
		{  
			
			// The scene index is the picture index plus 4, so picture 0 loads scene 4; with
			// unlockedLevels 3, pictures 0 to 2 open.
			PlayerPrefs.SetInt("level", index+4);  
			PlayerPrefs.Save();
			loading.SetActive(true);
			Application.LoadLevel(PlayerPrefs.GetInt("level"));  
		}
		else
		{
			 levelLockedDialogue.SetActive(true);
			 iTween.MoveTo (levelLockedDialogue.gameObject, iTween.Hash("y",0.04813787f,"time",0.4f,"easetype",iTween.EaseType.easeInOutBounce));
			 IsShowLevelLockDialogue = true;
			 Debug.Log(IsShowLevelLockDialogue + "in checking levellocked");
			 levelLockedDialogue.transform.GetChild (0).gameObject.SetActive(true);
		}
	}
	
	public void LevelLockDisplay(int unlocked)
	{
		// Locks below the unlocked count stay as the scene set them; from index unlocked upward
		// each is shown.
		for (int i = unlocked; i < Locks.Length; i++)
		{
			Locks[i].SetActive (true);
		}
	}
	public void Checking()
	{
		IsShowLevelLockDialogue = false;	
		levelLockedDialogue.SetActive(false);
		Debug.Log(IsShowLevelLockDialogue + "in checking method");
	}
}
