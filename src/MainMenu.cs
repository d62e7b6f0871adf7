using UnityEngine;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using com.microeyes.admob;

public class MainMenu : MonoBehaviour {
	public OTSprite logo;
	public OTSprite playButton;
	public OTSprite optionsButton;
	public OTSprite trophiButton;
	public OTSprite backButton;
	public OTTextSprite debug;
	public OTSprite world1;
	public OTSprite world2;
	public OTSprite world3;
	
	public OTSprite trophies;
	
	public OTSprite checkSoundButton;

	public OTSprite resetLevelsButton;

	public OTSprite resetAllLevelsContainer;

	public TrophiesManager trophiesManager;

	private string levelName = string.Empty;
	
	public ShowenScreen showenScreen;

	public enum ShowenScreen{mainMenu, worldSelect, levelSelect, optionsButton, trophies};

	public Texture[] easyLevelImages;
	public Texture[] mediumLevelImages;
	public Texture[] hardLevelImages;

	public OTSprite[] levels;
	
	public OTSprite lockedWorldPopUp;
	public OTSprite closeWorldPopUp;
	
	public OTSprite followUsLabel;
	public OTSprite facebookButton;
	public OTSprite twitterButton;

	// Use this for initialization
	void Start () {
		debug.text = "Game Started!";
		GA.API.Design.NewEvent("debug_game_started", 0f);
		
		playButton.onInput = ClickPlay;
		optionsButton.onInput = OptionsClick;
		trophiButton.onInput = ClickTrophies;
		backButton.onInput = BackClick;

		resetLevelsButton.onInput = ResetAllLevels;

		new OTTween(logo, 1f, OTEasing.Linear).Tween("position", new Vector2(logo.position.x, 37.4f), new Vector2(logo.position.x,  223), OTEasing.QuartInOut);
		
		StartCoroutine(showButtons());
		
		world1.onInput = ClickWorld1;
		world2.onInput = ClickWorld2;
		world3.onInput = ClickWorld3;
		
		closeWorldPopUp.onInput = CloseLockedWorldPopUp;

		facebookButton.onInput = FacebookLike;
		twitterButton.onInput = TwitterLike;
		
#if UNITY_ANDROID

		Debug.Log("AdColony:" + AdColony.GetDeviceID());
#else

		Debug.Log("AdColony:" + Application.platform.ToString());
#endif
		
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;

		GooglePlayGames.PlayGamesPlatform.Activate();

		Social.Active.localUser.Authenticate((bool success) => {
			debug.text = "G - Services: " + success;
		});

#if UNITY_IOS
		followUsLabel.gameObject.SetActive(false);
		facebookButton.gameObject.SetActive(false);
		twitterButton.gameObject.SetActive(false);
#endif 

		checkSoundButton.GetComponent<CheckButton>().OnClickEvent += soundEventStatus;

		bool defaultState = false;
		if (PlayerPrefs.GetInt("soundStatus", 1) == 1) {
			defaultState = true;	
		}else {
			defaultState = false;	
		}
		
		checkSoundButton.GetComponent<CheckButton>().Initialize(defaultState);

		prepareAdMobBanner ();
	}
	
	
	// Update is called once per frame
	public void Update () {
		
	}


	void OnApplicationPause(bool paused) {
	}
	
	
	public IEnumerator showButtons () {
		yield return new WaitForSeconds(0.5f);
		new OTTween(playButton, 0.5f, OTEasing.Linear).Tween("position", new Vector2(-400f,playButton.position.y), new Vector2(-5 ,playButton.position.y), OTEasing.QuartInOut);
		yield return new WaitForSeconds(0.3f);
		new OTTween(optionsButton, 0.5f, OTEasing.Linear).Tween("position", new Vector2(-400f,optionsButton.position.y), new Vector2(-5 ,optionsButton.position.y), OTEasing.QuartInOut);
		yield return new WaitForSeconds(0.3f);
		new OTTween(trophiButton, 0.5f, OTEasing.Linear).Tween("position", new Vector2(-400f,trophiButton.position.y), new Vector2(-5 ,trophiButton.position.y), OTEasing.QuartInOut);
		yield return new WaitForSeconds(0.3f);
	}
	
	
	public void ClickPlay(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			StartCoroutine(disaperPlayAndShowWorldButtons());
		}
	}
	
	public void ClickOptions(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			StartCoroutine(showOptionsMenu());
		}
	}
	
	public void ClickTrophies(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			StartCoroutine(showTrophies());
		}
	}
	
	
	public IEnumerator showOptionsMenu() {
		
		backButton.registerInput = false;
		
		this.showenScreen = ShowenScreen.optionsButton;
		backButton.Activate();
		new OTTween(playButton, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		playButton.gameObject.SetActive(false);
		new OTTween(optionsButton, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		optionsButton.gameObject.SetActive(false);
		new OTTween(trophiButton, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		trophiButton.gameObject.SetActive(false);
		
		checkSoundButton.gameObject.SetActive(true);
		new OTTween(checkSoundButton, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);

		resetLevelsButton.gameObject.SetActive (true);
		new OTTween(resetLevelsButton, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);

		yield return new WaitForSeconds(0.1f);
		backButton.registerInput = true;
	}
	
	public IEnumerator showTrophies() {
		
		backButton.registerInput = false;
		
		this.showenScreen = ShowenScreen.trophies;
		backButton.Activate();
		new OTTween(playButton, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		playButton.gameObject.SetActive(false);
		new OTTween(optionsButton, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		optionsButton.gameObject.SetActive(false);
		new OTTween(trophiButton, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		trophiButton.gameObject.SetActive(false);
		
		trophies.gameObject.SetActive(true);
		new OTTween(trophies, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		
		yield return new WaitForSeconds(0.1f);
		backButton.registerInput = true;
	}
	
	
	
	public IEnumerator hideOptionsMenu() {
		
		backButton.registerInput = false;
		
		this.showenScreen = ShowenScreen.mainMenu;
		backButton.Deactivate();
		new OTTween(checkSoundButton, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		checkSoundButton.gameObject.SetActive(false);

		new OTTween(resetLevelsButton, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		resetLevelsButton.gameObject.SetActive(false);

		yield return new WaitForSeconds(0.1f);
		backButton.registerInput = true;
		new OTTween(playButton, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		playButton.gameObject.SetActive(true);
		new OTTween(optionsButton, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		optionsButton.gameObject.SetActive(true);
		new OTTween(trophiButton, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		trophiButton.gameObject.SetActive(true);
	}
	
	
	public IEnumerator hideTrophies() {

		Debug.Log("HIDE TROPHIES!");
		
		backButton.registerInput = false;

		trophiesManager.hideAllTrophis ();


		this.showenScreen = ShowenScreen.mainMenu;
		backButton.Deactivate();
		new OTTween(trophies, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		trophies.gameObject.SetActive(false);
		
		yield return new WaitForSeconds(0.1f);
		backButton.registerInput = true;
		new OTTween(playButton, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		playButton.gameObject.SetActive(true);
		new OTTween(optionsButton, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		optionsButton.gameObject.SetActive(true);
		new OTTween(trophiButton, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		trophiButton.gameObject.SetActive(true);
	}
	
	public IEnumerator disaperPlayAndShowWorldButtons() {

		StartCoroutine (setSocialAvailable (false));

		backButton.registerInput = false;
		
		this.showenScreen = ShowenScreen.worldSelect;
		backButton.Activate();
		new OTTween(playButton, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		playButton.gameObject.SetActive(false);
		new OTTween(optionsButton, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		optionsButton.gameObject.SetActive(false);
		new OTTween(trophiButton, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		trophiButton.gameObject.SetActive(false);
		
		world1.gameObject.SetActive(true);
		new OTTween(world1, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);

		int unlockedWorld = PlayerPrefs.GetInt("World1Unlocked", 0);
		if(unlockedWorld >= 17) {
			world2.gameObject.transform.Find("lock").gameObject.SetActive(false);
		}

		world2.gameObject.SetActive(true);
		new OTTween(world2, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);

		unlockedWorld = PlayerPrefs.GetInt("World2Unlocked", 0);
		if(unlockedWorld >= 17) {
			world3.gameObject.transform.Find("lock").gameObject.SetActive(false);
		}
		
		world3.gameObject.SetActive(true);
		new OTTween(world3, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		backButton.registerInput = true;
	}
	
	public IEnumerator disaperWorldButtonsAndShowPlayButtons() {
		
		this.showenScreen = ShowenScreen.mainMenu;
		backButton.Deactivate();
		
		StartCoroutine (setSocialAvailable (true));

		new OTTween(world1, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		world1.gameObject.SetActive(false);
		new OTTween(world2, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		world2.gameObject.SetActive(false);
		new OTTween(world3, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		world3.gameObject.SetActive(false);
		
		playButton.gameObject.SetActive(true);
		new OTTween(playButton, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		optionsButton.gameObject.SetActive(true);
		new OTTween(optionsButton, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		trophiButton.gameObject.SetActive(true);
		new OTTween(trophiButton, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
	}

	public void ResetAllLevels(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			resetAllLevelsContainer.Activate();
		}
	}
	
	
	
	public void ClickWorld1(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			levelName = "World1";
			StartCoroutine(showMission());
		}
	}
	
	public void ClickWorld2(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			Debug.Log("Prevs worl cound: " + PlayerPrefs.GetInt("World1Unlocked", 0));
			
			int unlockedWorld = PlayerPrefs.GetInt("World1Unlocked", 0);
			if(unlockedWorld >= 17) {
				levelName = "World2";
				StartCoroutine(showMission());
			}else {
				lockedWorldPopUp.gameObject.SetActive(true);
			}
		}
	}
	
	public void ClickWorld3(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			
			Debug.Log("Prevs worl cound: " + PlayerPrefs.GetInt("World2Unlocked", 0));
			

			int unlockedWorld = PlayerPrefs.GetInt("World2Unlocked", 0);
			if(unlockedWorld >= 17) {
				levelName = "World3";
				StartCoroutine(showMission());
			}else {
				lockedWorldPopUp.gameObject.SetActive(true);
			}

		}
	}
	
	public void LoadMission(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			
			Debug.Log((obj as OTTextSprite).text);
			int unlockedMission = PlayerPrefs.GetInt(levelName + "Unlocked", 0);
			if(int.Parse((obj as OTTextSprite).text) <= (unlockedMission + 1)) {
				Application.LoadLevel(levelName + "Level" + (obj as OTTextSprite).text);
			}
		}
	}
	
	public void BackClick(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			
			if(showenScreen == ShowenScreen.worldSelect) {
				StartCoroutine(disaperWorldButtonsAndShowPlayButtons());	
			}else if(showenScreen == ShowenScreen.levelSelect) {
				StartCoroutine(backFromMissions());
			}else if(showenScreen == ShowenScreen.optionsButton) {
				StartCoroutine(hideOptionsMenu());
			}else if(showenScreen == ShowenScreen.trophies) {
				StartCoroutine(hideTrophies());
			}
		}
	}
	
	public void OptionsClick(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			
			Debug.Log("Pozivao se reklama!");


			StartCoroutine(showOptionsMenu());
		}
	}

	public void NextLevel(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			Application.LoadLevel(string.Empty);
		}
	}
	
	public void CloseLockedWorldPopUp(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			lockedWorldPopUp.gameObject.SetActive(false);
		}
	}

	public void FacebookLike(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			Application.OpenURL("https://www.facebook.com/pages/Example-Game/0000000000000000");
		}
	}

	public void TwitterLike(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			Application.OpenURL("https://www.twitter.com/@example_game");
		}
	}

	

	public IEnumerator backFromMissions() {
		
		backButton.registerInput = false;
		
		this.showenScreen = ShowenScreen.worldSelect;
		
		for(int i = 0; i < levels.Length; i++) {
			levels[i].gameObject.SetActive(false);
			levels[i].alpha = 0;
		}
		
		world1.gameObject.SetActive(true);
		new OTTween(world1, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		world2.gameObject.SetActive(true);
		new OTTween(world2, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		world3.gameObject.SetActive(true);
		new OTTween(world3, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
		yield return new WaitForSeconds(0.1f);
		
		backButton.registerInput = true;
	}
	
	public IEnumerator showMission() {			
		
		this.showenScreen = ShowenScreen.levelSelect;

		backButton.registerInput = false;
		
		world1.alpha = 0;
		world1.gameObject.SetActive(false);
		world2.alpha = 0;
		world2.gameObject.SetActive(false);
		world3.alpha = 0;
		world3.gameObject.SetActive(false);
		
		int unlockedMission = PlayerPrefs.GetInt(levelName + "Unlocked", 0);
		
		int c = 0;
		int imagesIndex = 0;
		for(int i = 0; i < 4; i++) {
			for(int j = 0; j < 5; j++) {
			
				float alpha = 0;
			
				if(unlockedMission >= c) {
					alpha = 1f;
				}else {
					alpha = 0.3f;
				}
				
				levels[c].gameObject.SetActive(true);
								
				OTTextSprite labelSprite = levels[c].GetComponent<OTTextSprite>();
				labelSprite.text = (c + 1).ToString();
				
				levels[c].onInput = LoadMission;
				
				if(levelName.Equals("World1")) {
					if(imagesIndex >= 4) {
						imagesIndex = 0;	
					}
					levels[c].transform.GetChild(0).gameObject.GetComponent<OTSprite>().image = easyLevelImages[imagesIndex++];
				}else if(levelName.Equals("World2")) {
					if(imagesIndex >= 4) {
						imagesIndex = 0;	
					}
					levels[c].transform.GetChild(0).gameObject.GetComponent<OTSprite>().image = mediumLevelImages[imagesIndex++];
				}else if(levelName.Equals("World3")) {
					if(imagesIndex >= 4) {
						imagesIndex = 0;	
					}
					levels[c].transform.GetChild(0).gameObject.GetComponent<OTSprite>().image = hardLevelImages[imagesIndex++];
				}
				
				new OTTween(levels[c++], 0.3f, OTEasing.Linear).Tween("alpha", 0f, alpha, OTEasing.Linear);
			}
			yield return new WaitForSeconds(0.2f);
		}
		
		backButton.registerInput = true;
	}

	void didCacheInterstitialEvent(string location){
		Debug.Log ("didCacheInterstitialEvent: " + location);
		debug.text = "Reklama spremna!";
	}

	IEnumerator setSocialAvailable (bool available) {
		if (available) {

#if UNITY_IOS
			
#else
			
			facebookButton.gameObject.SetActive(available);
			twitterButton.gameObject.SetActive(available);
			followUsLabel.gameObject.SetActive(available);
			new OTTween(facebookButton, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
			new OTTween(twitterButton, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
			new OTTween(followUsLabel, 0.3f, OTEasing.Linear).Tween("alpha", 0f, 1f, OTEasing.Linear);
			yield return new WaitForSeconds(0.3f);
			
#endif
		}else {

#if UNITY_IOS
			
#else			
			new OTTween(facebookButton, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
			new OTTween(twitterButton, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
			new OTTween(followUsLabel, 0.3f, OTEasing.Linear).Tween("alpha", 1f, 0f, OTEasing.Linear);
			yield return new WaitForSeconds(0.3f);
			
			facebookButton.gameObject.SetActive(available);
			twitterButton.gameObject.SetActive(available);
			followUsLabel.gameObject.SetActive(available);
#endif
		}
	}

	public void soundEventStatus(bool state) {
		Debug.Log("Check state: " + state);

		if(state) {
			PlayerPrefs.SetInt("soundStatus", 1);
		}else {
			PlayerPrefs.SetInt("soundStatus", 0);
		}

	}

	private void prepareAdMobBanner()
	{
		BannerAd banner = AdmobManager.Prepare<BannerAd>("in_game_banner");

		banner.BannerType = EBannerAdType.SmartBanner;
		banner.Orientation = EOrientation.Portrait;

		banner.AnimInType = EAnimationInType.FadeIn;
		banner.AnimOutType = EAnimationOutType.FadeOut;

		banner.SetPosition (EPosition.Max, EPosition.Middle);
	}

	private void OnAdLoadedEvent(string a_id)
	{
		debug.text = "Ucitana reklama!";
		AdmobManager.Load ("in_game_banner");
		AdmobManager.ShowBanner ("in_game_banner");
	}
}
