// Stand-in for the AdMob plug-in (com.microeyes.admob): ads are kept by key and logged; a load
// completes on the next frame, showing an interstitial logs it and closes it. No ad is fetched.
using System.Collections.Generic;
using UnityEngine;

namespace com.microeyes.admob {
	public delegate void AdEvent(string a_id);

	public enum EBannerAdType { SmartBanner }
	public enum EOrientation { Portrait }
	public enum EAnimationInType { FadeIn }
	public enum EAnimationOutType { FadeOut }
	public enum EPosition { Middle, Max }

	public class Ad {
		internal string key;
		public string AdUnitId;
	}

	public class InterstitialAd : Ad {
		public event AdEvent OnAdLoaded;
		public event AdEvent OnAdClosed;

		public void Create() { Debug.Log("AdMob: interstitial " + key + " created"); }

		public void Load() {
			Debug.Log("AdMob: loading interstitial " + key);
			Engine.nextFrame.Add(() => OnAdLoaded?.Invoke(key));
		}

		public void Show() {
			Debug.Log("AdMob: showing interstitial " + key);
			// Closes right after showing, with no ad on screen; a real interstitial closes when
			// the user dismisses it.
			OnAdClosed?.Invoke(key);
		}
	}

	public class BannerAd : Ad {
		public EBannerAdType BannerType;
		public EOrientation Orientation;
		public EAnimationInType AnimInType;
		public EAnimationOutType AnimOutType;
		public void SetPosition(EPosition vertical, EPosition horizontal) { }
	}

	public static class AdmobManager {
		static readonly Dictionary<string, Ad> ads = new Dictionary<string, Ad>();

		public static T Prepare<T>(string key) where T : Ad, new() {
			var ad = new T { key = key };
			ads[key] = ad;
			Debug.Log("AdMob: " + typeof(T).Name + " " + key + " prepared");
			return ad;
		}

		public static InterstitialAd PrepareInterstitialAd(string key) => Prepare<InterstitialAd>(key);

		public static T Get<T>(string key) where T : Ad => ads.TryGetValue(key, out Ad ad) ? ad as T : null;

		public static void Load(string key) { Debug.Log("AdMob: loading " + key); }

		public static void ShowBanner(string key) { Debug.Log("AdMob: showing banner " + key); }
	}
}
