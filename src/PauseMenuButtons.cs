/*
 * Handles the pause panel's three buttons, wiring each one only if it is assigned. Presses play
 * the click sound. On release, main menu and restart clear the score and pause flag, request an
 * interstitial and load a scene; resume restores time, hides the panel and shows the controls.
 */
using UnityEngine;
using GssAdSdk;

public class PauseMenuButtons : MonoBehaviour {
	
	public GameObject MainMenuButton;
	public GameObject restart;
	public GameObject PauseObj;
	public GameObject Controls;
	public GameObject resume;
	private AudioListenerScript mAudioScript;
	
	private GameObject btnClick;
	// Use this for initialization
	void Start () {
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioListenerScript>();
		if (MainMenuButton != null) {
			MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
			MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
		}
		
		if (restart != null) {
			restart.GetComponent<DialogButton>().TouchDown_Click_Event += restartClickListener;
			restart.GetComponent<DialogButton>().TouchUp_Click_Event += restartUpClickListener;
		}
		
		if (resume != null) {
			resume.GetComponent<DialogButton>().TouchDown_Click_Event += resumeClickListener;
			resume.GetComponent<DialogButton>().TouchUp_Click_Event += resumeUpClickListener;
		}
	}
	
	private void MainMenuClickListener(GameObject sender){
		mAudioScript.playButtonClickSound();
	}
	
	private void MainMenuUpClickListener(GameObject sender){
		
		StaticVariables.score=0;
		StaticVariables.game_Pause = false;

		PlayerPrefs.SetInt ("Admob", 1);
		GssAdSdk.TenlogixAds.getInterestitial ("Admob", "pictureZone");
		Application.LoadLevel ("MainMenuScene");
	}
	
	
	private void restartClickListener(GameObject sender){
		mAudioScript.playButtonClickSound();
	}
	
	private void restartUpClickListener(GameObject sender){
		StaticVariables.score=0;
		StaticVariables.game_Pause=false;
		PauseObj.SetActive(false);
		Controls.SetActive(true);

		GssAdSdk.TenlogixAds.getInterestitial ("Admob", "pictureZone");
		// Reloads the current scene by index. MainScript.Start then resets the shared values and
		// the time scale for a fresh run.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	
	private void resumeClickListener(GameObject sender){
		mAudioScript.playButtonClickSound();
	}
	
	private void resumeUpClickListener(GameObject sender){

		// Undoes the time scale of 0 set by MainScript's pause handler, so the countdown and
		// gameplay run again.
		Time.timeScale = 1;
		StaticVariables.game_Pause = false;
		GssAdSdk.TenlogixAds.getInterestitial ("Admob", "pictureZone");
			PauseObj.SetActive(false);
		Controls.SetActive(true);
	}
}
