/*
 * Runs the gameplay HUD and the win and lose flow for a level. Each frame, Update mirrors the kill
 * count, hides the controls while an overlay, Skip or the run animation is active, and checks for
 * a win (health left, enough kills, time left) or a loss (too few kills at zero time, or no
 * health). A win saves the next level as unlocked and shows the success panel after the run clip's
 * length. A loss freezes time and shows the fail panel after three seconds.
 */
using UnityEngine;
using System.Collections;
using GssAdSdk;

public class MainScript : MonoBehaviour {
	
	public GameObject ObjSuccess;
	public GameObject ObjFail;
	
	public GameObject PauseButton;
	public GameObject PauseObject;
	
	public GameObject Bars;
	public GameObject Buttons;
	
	public GameObject Player;
	
	public GameObject AttackButton;
	public GameObject Objective;
	public GameObject Controls;
	public GameObject Skip;
	private AudioListenerScript mAudioScript;
	
	/// <summary>
	/// Kills needed to win, compared against StaticVariables.NoofAnimalsDied.
	/// </summary>
	public int DeerDied;
	
	/// <summary>
	/// Seconds left on the countdown, set in the inspector and clamped at 0 by Update.
	/// </summary>
	public float TargetTime;
	
	public TextMesh TimeText;
	public TextMesh NoDeerDied;
	/// <summary>
	/// Set once the win condition is met, so the countdown stops for the rest of the level.
	/// </summary>
	private bool TimePause;
	
	public GameObject changeCameraToFace;
	public GameObject changeCameraView;
	public GameObject pivot;
	public Camera mainCamera;
	public Camera faceCamera;
	
	/// <summary>
	/// Update sees a loss again on every frame, so onetimeDie lets the death sound and die
	/// animation start only once; onetimeSound does the same for the win or fail jingle.
	/// </summary>
	bool onetimeDie=true;
	bool onetimeSound=true;
	
	void Start () {
		Time.timeScale = 1;
		StaticVariables.resetValues();

		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioListenerScript>();
		mAudioScript.playMusic (-1);
		
		PauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += pauseButtonClickListener;
		PauseButton.GetComponent<DialogButton>().TouchUp_Click_Event += pauseButtonUpClickListener;
	
		changeCameraToFace.GetComponent<DialogButton>().TouchDown_Click_Event += changeCameraDownClickListener;
		changeCameraToFace.GetComponent<DialogButton>().TouchUp_Click_Event += changeCameraUpClickListener;
		
		changeCameraView.GetComponent<DialogButton>().TouchDown_Click_Event += changeCameraViewDownClickListener;
		changeCameraView.GetComponent<DialogButton>().TouchUp_Click_Event += changeCameraViewUpClickListener;
		
	}
	
	public void pauseButtonClickListener(GameObject Sender){
		mAudioScript.playButtonClickSound();
		mAudioScript.playMusic (-100);
		GssAdSdk.TenlogixAds.getInterestitial ("Pause", "pictureZone");
	}
	
	/// <summary>
	/// A time scale of 0 freezes animation and makes deltaTime 0, which halts the countdown. The
	/// pause menu's resume sets it back to 1.
	/// </summary>
	public void pauseButtonUpClickListener(GameObject Sender){
		Time.timeScale = 0;
		PauseObject.SetActive(true);
		mAudioScript.playMusic (-100);
	}
	
	public void changeCameraDownClickListener(GameObject Sender){
		
		mAudioScript.playButtonClickSound();
	}
	
	public void changeCameraUpClickListener(GameObject Sender){
		
		// Turns the camera pivot a quarter turn about the vertical axis on each tap, and sets any
		// x and z tilt to zero.
		pivot.transform.eulerAngles = new Vector3(0, pivot.transform.eulerAngles.y + 90, 0);
		
	}
	
	public void changeCameraViewDownClickListener(GameObject Sender){
		
		mAudioScript.playButtonClickSound();
	}
	
	public void changeCameraViewUpClickListener(GameObject Sender){
		if (mainCamera.enabled)
		{
			mainCamera.enabled = false;
			faceCamera.enabled = true;
		}
		else
		{
			mainCamera.enabled = true;
			faceCamera.enabled = false;
		}
		
	}
	
	
	// Update is called once per frame
	void Update () {
		NoDeerDied.text=StaticVariables.NoofAnimalsDied.ToString();
		
		//turn controls inactive if pause/objective/winmenu/losemenu
		//is on
		if(PauseObject.activeInHierarchy==true || Objective.activeInHierarchy==true || ObjSuccess.activeInHierarchy==true ||
		   ObjFail.activeInHierarchy==true || Player.animation.IsPlaying("run") || Skip.activeInHierarchy==true){
			Player.GetComponent<RadarSystem>().enabled=false;
			Controls.SetActive(false);
			AttackButton.SetActive(false);
			PauseButton.SetActive(false);
			Bars.SetActive(false);
			changeCameraToFace.SetActive(false);
			changeCameraView.SetActive(false);
		}
		else if(PauseObject.activeInHierarchy==false || Objective.activeInHierarchy==false || ObjSuccess.activeInHierarchy==false ||
		        ObjFail.activeInHierarchy==false ||  !Player.animation.IsPlaying("attack") || Skip.activeInHierarchy==false){
			Bars.SetActive(true);
			Controls.SetActive(true);
			AttackButton.SetActive(true);
			PauseButton.SetActive(true);
			changeCameraToFace.SetActive(true);
			changeCameraView.SetActive(true);
		}
		if(StaticVariables.mHealth>0 && DeerDied <=StaticVariables.NoofAnimalsDied && TargetTime>0){
			TimePause=true;

			// The next level after SelectedLevel is stored only if it is higher than the saved
			// count and at most 9. For example, winning with SelectedLevel 3 and UnlockedLevels 3
			// stores 4, while replaying an earlier level leaves the count as it is.
			int currentLevel = PlayerPrefs.GetInt ("SelectedLevel") + 1;
			int unlockedLevel = PlayerPrefs.GetInt ("UnlockedLevels");
			if (currentLevel <= 9 && unlockedLevel < currentLevel) {
				PlayerPrefs.SetInt ("UnlockedLevels", currentLevel);
			}
			
			
			// The win condition stays true on later frames, so this can start on each of them.
			// onetimeSound keeps the jingle to a single play.
			StartCoroutine(WaitAttackAnim());
			
		}
		
		// Loss check. For example, with DeerDied 5, three kills and TargetTime 0 it triggers, and
		// so does any frame with health at 0 or below.
		if((DeerDied>StaticVariables.NoofAnimalsDied && TargetTime<=0) || StaticVariables.mHealth<=0)
		{
			mAudioScript.playMusic (4);
			if(StaticVariables.mHealth<=0 && onetimeDie==true)
			{
				onetimeDie=false;
				//Play Sounds
				mAudioScript.playMusic (5);
				Player.animation.Play("die");
			}
			Invoke("WaitForDeathAnim",3f);
		}
		
		
		if(ObjSuccess.activeInHierarchy==false && PauseObject.activeInHierarchy==false && Objective.activeInHierarchy==false 
		   && Skip.activeInHierarchy==false && !Player.animation.IsPlaying("run")){
			if(TimePause==false){
				TargetTime=TargetTime - Time.deltaTime;
			}
			
			// Clamped so the display never shows negative time and the loss check sees exactly 0.
			if(TargetTime<0){TargetTime=0;}
			TimeText.text=ToHoursMinutesSeconds(TargetTime);
		}
	}
	
	IEnumerator WaitAttackAnim()
	{
		// Waits for as long as the run clip lasts, in scaled time.
		yield return new WaitForSeconds(Player.animation["run"].length);
		GameObject.Find("HudCamera").audio.Stop();
		if(onetimeSound==true)
		{
			onetimeSound=false;
			if(StaticVariables.soundsEnabled==true){
				GameObject.Find("LevelSuccess").audio.Play();
			}
			mAudioScript.playMusic (-100);
		}
		ObjSuccess.SetActive(true);
	}
	
	void WaitForDeathAnim()
	{
		mAudioScript.playMusic (-100);
		GameObject.Find("HudCamera").audio.Stop();
		if(onetimeSound==true)
		{
			onetimeSound=false;
			if(StaticVariables.soundsEnabled==true){
				GameObject.Find("LevelFail").audio.Play();
			}
		}
		
		// Freezing time here stops the countdown and gameplay behind the fail panel.
		Time.timeScale = 0;
		ObjFail.SetActive(true);
	}
	
	
	/// <summary>
	/// Formats mm:ss. For example, 125.7 gives minutes 2 and a remainder of 5.7, which shows as
	/// 02:05.
	/// </summary>
	string ToHoursMinutesSeconds (float seconds) {
		float f_rem = seconds % 60;
		int minutes = (int)seconds / 60;
		
		return ToDualDigit(minutes) + ":" + ToDualDigit((int)f_rem);
	}
	
	string ToMinutesSeconds (float seconds) {
		float f_rem = seconds % 60;
		int minutes = (int)seconds / 60;
		
		if (ToDualDigit((int)f_rem).Equals("00"))
			return ToDualDigit(minutes) + " Mintues";
		
		return ToDualDigit(minutes) + " Min, " + ToDualDigit((int)f_rem) + " Sec";
	}
	
	/// <summary>
	/// Pads 0 to 9 with a leading zero. Values of 10 or more, such as 125, are printed in full.
	/// </summary>
	string ToDualDigit(int value) {
		if (value < 10) {
			return "0" + value;
		}
		
		return string.Empty + value;
	}
}
