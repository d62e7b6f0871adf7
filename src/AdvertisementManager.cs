/*
 * Counts completed levels in static fields and shows the AdMob interstitial registered as
 * "full_screen_commercial" on every third completion, but only once an ad has loaded.
 * prepareAdMobInterstitialAds has to run first, because loadAdMob, onAdClosedEvent and
 * showAdMobCommercial all look the ad up by that name. OnAdLoadedEvent sets the ready flag,
 * showing clears it, and closing the ad starts a new Load.
 */
using UnityEngine;
using com.microeyes.admob;

public class AdvertisementManager : MonoBehaviour {



    public static int countOfLevelCompleted=0;
    public static int showComercialTime = 3;
    public static bool isIntersetialAdMobReady=false;
    public static bool isIntersetialAdMobInLoading = false;

	// Use this for initialization
    void Start () {
    
    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    public static void incrementLevelCompleted(){
        countOfLevelCompleted++;
    }

    public static bool isShowComercialTime(){
        // With showComercialTime at 3, counts 3, 6 and 9 return true. Zero is excluded because 0 %
        // 3 is also 0.
        if (countOfLevelCompleted % showComercialTime == 0 && countOfLevelCompleted!=0) {
            return true;
        } else {
            return false;
        }
    }

    public static void showComerical(int currentLevel = 0) {
        // The count advances before the check, so the third call is the first that can show an ad.
        // If no ad is ready at that count, the slot is skipped rather than deferred.
        incrementLevelCompleted();
        if (isShowComercialTime() && isIntersetialAdMobReady) {
            showAdMobCommercial();
        }
    }

    //function for cache Comerical
    public static void cashCBComerical() {
               
    }

    


    //function for AdMob commercial
   
    public static void prepareAdMobInterstitialAds() {
        var interstitial = AdmobManager.PrepareInterstitialAd("full_screen_commercial");
        interstitial.AdUnitId="YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
        interstitial.Create();
        interstitial.Load();
        isIntersetialAdMobInLoading = true;
        interstitial.OnAdLoaded += OnAdLoadedEvent;
        interstitial.OnAdClosed += onAdClosedEvent;
    }

    // When the ad is closed call Load again (preload next ad)
    public static void onAdClosedEvent(string a_id){
        var interstitial = AdmobManager.Get<InterstitialAd>("full_screen_commercial");
        interstitial.Load();
    }


    public static void loadAdMob() {
        isIntersetialAdMobInLoading = true;
        var interstitial = AdmobManager.Get<InterstitialAd>("full_screen_commercial");
        interstitial.Load();
        interstitial.OnAdLoaded += OnAdLoadedEvent; 
    }


    public static void OnAdLoadedEvent(string a_id) {
        isIntersetialAdMobReady = true;
    }

    public static void showAdMobCommercial() {
        isIntersetialAdMobInLoading = false;
        // Clearing the ready flag before Show stops later calls from showing again until
        // OnAdLoadedEvent fires after the reload.
        isIntersetialAdMobReady = false;
        var interstitial = AdmobManager.Get<InterstitialAd>("full_screen_commercial");
        interstitial.Show();
    }

}
