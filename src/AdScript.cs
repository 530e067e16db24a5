/*
 * Clears banners and shows one interstitial per scene start, advancing a counter saved in
 * PlayerPrefs so that each start takes the next of four branches.
 */
using UnityEngine;

public class AdScript : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{	
		PlayerPrefs.SetInt("ChartBoastPart",1);
		GssAdSdk.TenlogixAds.destroyBanners();
		// GetInt gives 0 when "Ads" was never saved, so the first run takes the remainder-0
		// branch.
		int ads = PlayerPrefs.GetInt("Ads");
			if(ads % 4 == 0)
			{
				GssAdSdk.TenlogixAds.getInterestitial("GamePlay","pictureZone");
				print("CB Interstitial");
				ads++;

				PlayerPrefs.SetInt("Ads",ads);
			}
			else if(ads % 4 == 1)
			{
				GssAdSdk.TenlogixAds.getInterestitial("GamePlay","pictureZone");
				print("HZ Interstitial");
				ads++;
				PlayerPrefs.SetInt("Ads",ads);
			}
			else if(ads % 4 == 2)
			{
				GssAdSdk.TenlogixAds.getInterestitial("GamePlay","pictureZone");
				print("Admob Interstitial");
				ads++;
				PlayerPrefs.SetInt("Ads",ads);
			}
			else if(ads % 4 == 3)
			{
				GssAdSdk.TenlogixAds.getInterestitial("GamePlay","pictureZone");
				print("CB Interstitial");
				ads++;
				// Saving 4 after 3 brings the next start back to the first branch.
				PlayerPrefs.SetInt("Ads",ads);
			}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
