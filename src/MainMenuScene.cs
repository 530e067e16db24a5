/*
 * Runs the main menu scene. It shows a banner ad on Awake, then in Start resets the time scale,
 * starts the menu music, wires press and release handlers on five buttons and requests an
 * interstitial ad. Every press handler plays the click sound. Releasing play loads level
 * selection, and releasing sound toggles the shared StaticVariables.soundsEnabled flag along with
 * the music and the icon.
 */
using UnityEngine;


public class MainMenuScene : MonoBehaviour {

	public GameObject play;
	public GameObject sound;
	public GameObject rateus;
	public GameObject moreapp;
	public GameObject fbLike;
	public GameObject Player;
	private AudioListenerScript mAudioScript;
	
	void Awake(){
		AdMobBannerInter.showBanner();
	}
	
	void Start ()
	{

		// Restores normal speed, because gameplay and the pause menu set the global time scale to
		// 0 and that value carries over when a scene loads.
		Time.timeScale = 1;

		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioListenerScript>();
		mAudioScript.playMusic (-1);
		
		if (Application.platform == RuntimePlatform.Android) {
		}
		play.GetComponent<DialogButton> ().TouchDown_Click_Event += playCLickEvent;
		play.GetComponent<DialogButton> ().TouchUp_Click_Event += playUpCLickEvent;
		
		sound.GetComponent<DialogButton> ().TouchDown_Click_Event  += soundCLickEvent;
		sound.GetComponent<DialogButton> ().TouchUp_Click_Event += soundUpCLickEvent;
		
		
		rateus.GetComponent<DialogButton> ().TouchDown_Click_Event += rateusCLickEvent;
		rateus.GetComponent<DialogButton> ().TouchUp_Click_Event += rateusUpCLickEvent;
		
		moreapp.GetComponent<DialogButton> ().TouchDown_Click_Event += moreappsCLickEvent;
		moreapp.GetComponent<DialogButton> ().TouchUp_Click_Event += moreappsUpCLickEvent;


		fbLike.GetComponent<DialogButton> ().TouchDown_Click_Event += fbLikeCLickEvent;
		fbLike.GetComponent<DialogButton> ().TouchUp_Click_Event += fbLikeUpCLickEvent;

		// The flag outlives the scene, so the icon is matched to it on each load. A sprite named
		// musicoff must exist in a Resources folder.
		if(!StaticVariables.soundsEnabled){
			sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("musicoff", typeof(Sprite)) as Sprite;
		}



		GssAdSdk.TenlogixAds.getInterestitial ("MainMenu", "pictureZone");
		
	}



	   
	void OnApplicationQuit()
	{
		 Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}
	

	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				
			}
		}
	}

	


	
	private void playCLickEvent(GameObject Sender){

		mAudioScript.playButtonClickSound();

	}
	
	private void playUpCLickEvent(GameObject Sender){
		Application.LoadLevel("LevelSelection");
	}
	
	
	
	
	private void soundCLickEvent(GameObject Sender){

		mAudioScript.playButtonClickSound();

	}
	
	/// <summary>
	/// The flag, the music and the icon are changed in the same branch so they stay in step, and
	/// Start shows the matching icon on the next visit.
	/// </summary>
	private void soundUpCLickEvent(GameObject Sender){
		if(StaticVariables.soundsEnabled == true){
			StaticVariables.soundsEnabled = false;
			mAudioScript.playMusic (-2);
			sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("musicoff", typeof(Sprite)) as Sprite;
		}else{
			StaticVariables.soundsEnabled = true;
			mAudioScript.playMusic (-1);
			sound.GetComponent<SpriteRenderer>().sprite = Resources.Load("music", typeof(Sprite)) as Sprite;
		}
	}
	
	private void rateusCLickEvent(GameObject Sender){

		mAudioScript.playButtonClickSound();
	}
	
	private void rateusUpCLickEvent(GameObject Sender){
	}
	
	
	private void moreappsCLickEvent(GameObject Sender){

		mAudioScript.playButtonClickSound();
	}
	
	private void moreappsUpCLickEvent(GameObject Sender){
		
	}

	private void fbLikeCLickEvent(GameObject Sender){

		mAudioScript.playButtonClickSound();
	}
	
	private void fbLikeUpCLickEvent(GameObject Sender){
		
	}
}
