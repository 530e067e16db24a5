/*
 * Backs a menu whose buttons call the public parameterless methods below. On the first start it
 * keeps the screen awake and configures the ad SDK with a network handler; the success and failure
 * callbacks then finish setting it up with the fetched data or with null. Start then requests a
 * banner and hides the three button sound objects. When the ChartBoastPart preference is 1, it
 * shows a video ad if one is available and otherwise falls back to an interstitial.
 */
using UnityEngine;
using GssAdSdk;

public class MainMenuScript : GSSNetworkHandlerDelegate {
	public static string MORE_APPS_URL;

	public GameObject playButtonSound;
	public GameObject rateUsButtonSound;
	public GameObject moreAppsButtonSound;

	// Use this for initialization
	void Start () 
	{
		#region OLD AND DEACTIVATED BUT UNTOUHCABLE SDK INITIALIZE AND BANNER LOAD
		if (!TenlogixAds.tenlogixAdsSdk_initialized) {
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			NetworkHandler networkCall = new NetworkHandler(this);
			TenlogixAds.setConfig(false, "com.example.angrycheetahattacksim", "Angry cheetah attack Simulator 3d", "3", networkCall);
			#endregion
		}
		
		TenlogixAds.getBanner("MainMenu", TenlogixAds.BannerTopLeftPosition, true);
		

		playButtonSound.SetActive(false);
		rateUsButtonSound.SetActive(false);
		moreAppsButtonSound.SetActive(false);


		if(PlayerPrefs.GetInt("ChartBoastPart")==1)
		{	
			
			print("MainMenu AD");
			
			if(TenlogixAds.isUnityAdAvailable()){
				TenlogixAds.showVideoAd();
				print("unity AD");
			}
			
			else{
				//Show Interstitial AD
				TenlogixAds.getInterestitial ("MainMenu", "pictureZone");
				print("HZ MainMenu");
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// On Android the back key arrives as Escape, so pressing back on this screen quits the
		// app.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}
	
	#region UI CLick Listners
	public void playButton(){

		playButtonSound.SetActive(true);
		Application.LoadLevel ("LevelSelection");
	}
	
	public void rateUsButton(){

		Application.OpenURL("market://details?id="+AdNetworkID_Android.PACKAGE_NAME);
	}
	
	public void moreAppsButton(){
		MORE_APPS_URL =  "https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en";
	}
	#endregion
	
	public override void NetworkCallFailure (string errorMsg)
	{
		TenlogixAds.init (null);
	}
	public override void NetworkCallSuccess (string data)
	{
		TenlogixAds.init (data);
	}
}
