/*
 * Main menu logic. Start requests an AdController ad, then caches and shows a Chartboost
 * interstitial. Escape quits, Play opens LevelsScene and requests another ad, and More and Rate
 * open store pages.
 */
using UnityEngine;
using ChartboostSDK;

public class MenuScript : MonoBehaviour {
	
	void Start () {
		AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);

		AdController.loadAd();
		Chartboost.cacheInterstitial(CBLocation.Default);
		Chartboost.showInterstitial(CBLocation.Default);
	}

	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}		
	}
	
	public void Play ()
	{
		Application.LoadLevel("LevelsScene");

		AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
		
		AdController.loadAd();
	}

	public void More ()
	{
		Application.OpenURL("market://search?q=pub:Example+Studio");
	}
	
	public void Rate()
	{
			
		Application.OpenURL("market://details?id=com.example.firefighterrescue");
	}
	
}
