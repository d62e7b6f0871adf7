/*
 * Shows the splash for 0.8 seconds and then loads the MainMenu scene, while configuring the ad
 * SDKs and preparing AdMob interstitials.
 */
using UnityEngine;
using System.Collections;


public class SplashScreen : MonoBehaviour {

	public OTSprite loadingsSprite;

	void Start () {
	
		StartCoroutine (startSplashScreen ());

		AdColony.Configure("1.0","YOUR_ADCOLONY_APP_ID", new string[]{"YOUR_ADCOLONY_ZONE_ID_1","YOUR_ADCOLONY_ZONE_ID_2"});

		AdvertisementManager.prepareAdMobInterstitialAds();

	}

	public IEnumerator startSplashScreen(){

		yield return new WaitForSeconds(0.8f);
	
		Application.LoadLevel ("MainMenu");

	}

}
