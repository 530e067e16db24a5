/*
 * Drives the level-won panel. On start it requests an interstitial ad. When Next is assigned,
 * pressing it plays the click sound and releasing it loads the level selection scene.
 */
using UnityEngine;

public class GamewinMenuButtons : MonoBehaviour {
	public GameObject Controls;
	public GameObject Next;
	private GameObject btnClick;
	private AudioListenerScript mAudioScript;

	// Use this for initialization
	void Start () {
        AdMobBannerInter.showInterstitial();
		// Needs an object named HudCamera with an AudioListenerScript in the scene, because the
		// press handler uses this reference.
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioListenerScript>();
		if(this.Next!=null)
		{
			this.Next.GetComponent<DialogButton>().TouchDown_Click_Event += NextClickListener;
			this.Next.GetComponent<DialogButton>().TouchUp_Click_Event += NextUpClickListener;
		}
	}

	private void NextClickListener(GameObject sender){
		mAudioScript.playButtonClickSound();
	}

	private void NextUpClickListener(GameObject sender){
		Application.LoadLevel("LevelSelection");
	}
}
