/*
 * Wires the game-over menu's main-menu and restart buttons to DialogButton touch events, and shows
 * an interstitial ad on Start. Touch-down plays a click sound. Touch-up resets Time.timeScale to 1
 * and then either stores ChartBoastPart as 1 and loads MainMenuScene, or hides the pause object
 * and controls and reloads the current level.
 */
using UnityEngine;

public class GameoverMenuButtons : MonoBehaviour
{
    private AudioListenerScript mAudioScript;

    public GameObject MainMenuButton;
    public GameObject restart;
	public GameObject PauseObj;
	public GameObject Controls;

    private GameObject btnClick;

    // Use this for initialization
    void Start()
    {
		AdMobBannerInter.showInterstitial ();
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioListenerScript>();

        // The null checks let either button be left unassigned, and no listeners are added for a
        // missing one.
        if (MainMenuButton != null)
        {
            MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
            MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
        }
			if (restart != null)
				{
					restart.GetComponent<DialogButton>().TouchDown_Click_Event += restartClickListener;
					restart.GetComponent<DialogButton>().TouchUp_Click_Event += restartUpClickListener;


				}
    }


    void MainMenuClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
             
    }
    void MainMenuUpClickListener(GameObject sender)
    {
      
        Time.timeScale = 1;
        PlayerPrefs.SetInt("ChartBoastPart", 1);
        Application.LoadLevel("MainMenuScene");
      
    }
    void restartClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
             
    }
    void restartUpClickListener(GameObject sender)
    {
      
        // Time.timeScale is global and persists across level loads, so it is reset before
        // reloading.
        Time.timeScale = 1;
		PauseObj.SetActive (false);
		Controls.SetActive(false);

        Application.LoadLevel(Application.loadedLevel);
    }

}
