/*
 * Runs the level selection screen. Start stores a first unlock count, wires press and release
 * handlers on Back, the video button and every child of BrightButtons, and uncovers unlocked
 * levels by hiding their dark overlays. Press handlers only play the click sound; release handlers
 * change scenes or show a video ad. The saved UnlockedLevels value is shared with MainScript,
 * which raises it on a win and is read here to decide which levels can be loaded.
 */
using UnityEngine;
using UnityEngine.Advertisements;

 public class LevelClickListeners : MonoBehaviour
{
	public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Back;
	private AudioListenerScript mAudioScript;

	public GameObject watchVideo;

	void Update(){


		// Polled every frame so the button appears as soon as an ad has loaded and disappears when
		// none is ready.
		if (Advertisement.isReady ()) {
			watchVideo.SetActive(true);
		}
		else{
			watchVideo.SetActive(false);
		}


	}


	void Start ()
	{
		Advertisement.Initialize ("28206", false);

		// GetInt returns 0 for a missing key, so a first launch is stored as one unlocked level.
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");

		if (UnlockedLevels == 0) {
			UnlockedLevels = 1;
						PlayerPrefs.SetInt ("UnlockedLevels", UnlockedLevels);

		
		}

		Back.GetComponent<DialogButton> ().TouchDown_Click_Event += BackClickListener;
		Back.GetComponent<DialogButton> ().TouchUp_Click_Event += BackUpClickListener;

		watchVideo.GetComponent<DialogButton> ().TouchDown_Click_Event += watchVideoDown;
		watchVideo.GetComponent<DialogButton> ().TouchUp_Click_Event += watchVideoUp;
	
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioListenerScript>();
		mAudioScript.playMusic (-1);


		GameObject buttonContainer_dark = GameObject.Find("DarkButtons");
		
		GameObject buttonContainer = GameObject.Find("BrightButtons");
		for (int i=0; i<buttonContainer.transform.childCount; i++) {
			
			buttonContainer.transform.GetChild (i).GetComponent<DialogButton> ().TouchDown_Click_Event += LevelClickListener;
			buttonContainer.transform.GetChild (i).GetComponent<DialogButton> ().TouchUp_Click_Event += LevelUpClickListener;
		}
		// Dark child j covers level j+1, so hiding the first UnlockedLevels children reveals the
		// unlocked buttons. DarkButtons needs at least that many children.
		for (int j=0; j<UnlockedLevels; j++ ) {
			buttonContainer_dark.transform.GetChild(j).gameObject.SetActive(false);
		}
		
	}
	
	private void AddClickListerToButton(GameObject button) {
	}
	
	private void LevelClickListener(GameObject sender){
				mAudioScript.playButtonClickSound();
	}



	
	/// <summary>
	/// Tags are zero-based. With UnlockedLevels = 3, tags 0, 1 and 2 load and tag 3 returns with
	/// nothing done. The button's object name must parse as an int, since it sets both
	/// SelectedLevel and the scene; for example, name 2 loads scene Level2.
	/// </summary>
	private void LevelUpClickListener(GameObject sender){
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		int n_tagging_id=sender.GetComponent<DialogButton>().Tagging;
			
		if (n_tagging_id < UnlockedLevels) {
			print ("tagging "+n_tagging_id+"UnlockedLevels"+UnlockedLevels);
						StaticVariables.currentLevel = n_tagging_id + 1;
			//turn on loading
			GameObject levelLoading=GameObject.Find("loading");
			levelLoading.GetComponent<SpriteRenderer>().enabled = true;
						PlayerPrefs.SetInt ("SelectedLevel", int.Parse (sender.name));
						Application.LoadLevel ("Level" + sender.name);
				}
		else {
				return;
				}
		
	}

	private void BackClickListener(GameObject sender){
				mAudioScript.playButtonClickSound();
	}
	
	private void BackUpClickListener(GameObject sender){
		Application.LoadLevel("MainMenuScene");
	}

	private void watchVideoDown(GameObject sender){
		mAudioScript.playButtonClickSound();
	}

	
	private void watchVideoUp(GameObject sender){

		Advertisement.Show ();

	}
	
	
}
