/*
 * Drives one puzzle level. Start wires the button callbacks, reads the sound setting and plays an
 * intro: the level indicator fades, then the board tiles appear through one of two random
 * animations. Field subclasses call addValue when the player moves onto a neighbouring tile.
 * addValue adds that tile's value to the running total, moves the selection indicator, advances
 * any sliders and toggles the flip and semaphore tiles, except the one registered to be skipped.
 * Tile coroutines wrap their animations in incrementWait and decrementWait, and while that count
 * is positive inWaitProcess makes tiles ignore clicks. levelFinish saves unlock progress to
 * PlayerPrefs and plays the outro that reveals the result pop-up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// The tile the player stands on. addValue and emptyMove replace it, and addValue first checks
	/// the old tile's type to decide whether to destroy it.
	/// </summary>
	public Field currentField;

	public OTTextSprite _currentValue;
	public OTTextSprite _requireValue;

	public OTSprite selectIndicator;

	public string levelName;
	public int currentLevel;

	public OTSprite levelIndicator;
	public OTSprite topMask;
	public OTSprite pauseButton;
	public OTSprite pauseMenu;
	/// <summary>
	/// While true, ClickPause and ClickHints do nothing.
	/// </summary>
	public bool isShowen;
	public OTSprite resetButton;
	public OTSprite continueButton;
	public OTSprite resetButton2;
	public OTSprite mainMenuButton;
	public OTSprite nextWorldButton;
	public OTSprite hintButton;
	public OTSprite hintPopUp;

	/// <summary>
	/// Board sprites, animated in list order by the intro and outro coroutines. Their count also
	/// sets the closing delay of count × 0.1 s.
	/// </summary>
	public List<OTSprite> fields = new List<OTSprite>();
	public List<TwoThreeField> flipFields = new List<TwoThreeField>();
	public List<SemaphoreField> semaphoreFields = new List<SemaphoreField>();

	private bool isFlipNeeded = true;

	/// <summary>
	/// Running sum of tile values. The level counts as finishable when it equals requireValue; see
	/// isFinishEnabled.
	/// </summary>
	public int currentValue;
	public int requireValue;

	public OTSprite resultPopUp;
	public OTSprite resultLabel;
	public OTSprite resultMainMenu;
	public OTSprite resultNextLevel;
	public OTSprite resultFreeCoins;
	public OTSprite resultMessage1;
	public OTSprite resultMessage2;

	/// <summary>
	/// Mirrors waitCount &gt; 0. Tiles check it before accepting a click, so moves are refused
	/// while any registered animation is running.
	/// </summary>
	public bool inWaitProcess = false;
	private int waitCount = 0;

	public bool isLevelHaveSlider = false;
	public SliderFieldControl sliderFieldControl;
	public SliderFieldControl sliderFieldControl2;
	public SliderFieldControl sliderFieldControl3;
	public SliderFieldControl sliderFieldControl4;

	/// <summary>
	/// The single flip tile and the single semaphore that addValue's toggle pass leaves alone. They
	/// are matched with Equals and stay set until replaced.
	/// </summary>
	public TwoThreeField flipNoNeeded;
	public SemaphoreField semaphoreNoNeededStateChange;

	public bool soundEnabled;

	// Use this for initialization
	void Start () {
		pauseButton.onInput = ClickPause;

		continueButton.onInput = ClickContinue;
		resetButton2.onInput = ClickRestart;
		resetButton.onInput = ClickRestart;
		resultMainMenu.onInput = ClickMainMenu;
		resultNextLevel.onInput = ClickNextLevel;
		mainMenuButton.onInput = ClickMainMenu;

		// The intro runs as a coroutine. Its first wait hands control back, so the callbacks below
		// are wired at once.
		StartCoroutine( setLoadingLevel() );

		hintButton.onInput = ClickHints;

		if (nextWorldButton) {
			nextWorldButton.onInput = ClickNextWorld;
		}

		// The default of 1 means sound is on when the key has never been stored.
		if( PlayerPrefs.GetInt ("soundStatus", 1) == 1 ) {
			soundEnabled = true;
		} else {
			soundEnabled = false;
		}

		// A new ad load starts only when none is already pending.
		if( !AdvertisementManager.isIntersetialAdMobInLoading ) {
			AdvertisementManager.loadAdMob ();
		}
	}

	public IEnumerator setLoadingLevel () {
		levelIndicator.depth = -10;
		levelIndicator.tintColor = prepareColor ();

		// Intro timing: the indicator holds for 1 s, fades from alpha 1 to 0 over 1 s, and the
		// tile reveal starts 1 s after the fade begins.
		yield return new WaitForSeconds( 1.0f );
		new OTTween( levelIndicator, 1.0f, OTEasing.Linear).Tween("alpha", 1, 0, OTEasing.Linear);

		yield return new WaitForSeconds (1.0f);

		// Integer Random.Range excludes its upper bound, so choise is 0 or 1 with equal odds.
		int choise = UnityEngine.Random.Range (0, 2);

		switch (choise) {

		case 0:
			StartCoroutine( setFieldsAlpha() );
			break;
		case 1:
			StartCoroutine( setFieldsMove() );
			break;
		}

	}

	private Color32 prepareColor () {
		// Gives 0, 1 or 2. The value 2 takes the final else branch.
		int choise = UnityEngine.Random.Range (0, 3);

		Color32 returnColor = new Color32();

		if (choise == 0) {
			returnColor = new Color32 (213, 46, 76, 0);
		} else if (choise == 1) {
			returnColor = new Color32 (52, 150, 217, 0);
		} else {
			returnColor = new Color32 (254, 252, 36, 0);
		}

		return returnColor;
	}

	/// <summary>
	/// Fades tiles in one at a time, 0.1 s apart. Tiles whose Field has isOnLight set stop at alpha
	/// 0.1 instead of 1. Null or inactive entries still cost their 0.1 s wait. With 12 tiles, the
	/// stagger takes 1.2 s, the extra wait takes 1.2 s more, and then the top mask fades out and
	/// the selection indicator is shown.
	/// </summary>
	public IEnumerator setFieldsAlpha () {
		for (int i = 0; i < fields.Count; i++) {
			yield return new WaitForSeconds (0.1f);
			if (fields[i] != null && fields [i].isActive) {
				if (fields [i].GetComponent<Field>() == null || (fields [i].GetComponent<Field>() != null && !fields [i].GetComponent<Field>().isOnLight) ) {
					new OTTween (fields [i], 0.8f, OTEasing.Linear).Tween ("alpha", 0, 1.0f, OTEasing.Linear);
				} else {
					if (fields [i] != null && fields [i].isActive) {
						new OTTween (fields [i], 0.8f, OTEasing.Linear).Tween ("alpha", 0, 0.1f, OTEasing.Linear);
					}

				}
			}
		}

		yield return new WaitForSeconds(fields.Count * 0.1f);
		new OTTween( topMask, 0.8f, OTEasing.Linear).Tween("alpha", 1, 0, OTEasing.Linear);
		selectIndicator.gameObject.SetActive( true );
	}

	/// <summary>
	/// Differs from setFieldsAlpha in two ways: only active tiles cost a wait, and each tile slides
	/// in horizontally while fading. The slide starts from x = 300 for even list indices and x =
	/// −300 for odd ones. The parity counts every entry, including skipped ones.
	/// </summary>
	public IEnumerator setFieldsMove () {
		for (int i = 0; i < fields.Count; i++) {
			if (fields[i] != null && fields [i].isActive) {
				yield return new WaitForSeconds (0.1f);
				float x = 300;
				if( i % 2 == 0 ) {
					x = 300;
				} else {
					x = -300;
				}

				if (fields [i].GetComponent<Field>() == null || (fields [i].GetComponent<Field>() != null && !fields [i].GetComponent<Field>().isOnLight) ) {
					new OTTween (fields [i], 0.5f, OTEasing.Linear)
						.Tween ("position", new Vector2( x, fields[i].position.y ), new Vector2( fields[i].position.x, fields[i].position.y ), OTEasing.Linear )
						.Tween ("alpha", 0, 1, OTEasing.Linear);

				} else {
					new OTTween (fields [i], 0.5f, OTEasing.Linear)
						.Tween ("position", new Vector2( x, fields[i].position.y ), new Vector2( fields[i].position.x, fields[i].position.y ), OTEasing.Linear )
						.Tween ("alpha", 0, 0.1f, OTEasing.Linear);
				}
			}
		}

		yield return new WaitForSeconds(fields.Count * 0.1f);
		new OTTween( topMask, 0.8f, OTEasing.Linear).Tween("alpha", 1, 0, OTEasing.Linear);
		selectIndicator.gameObject.SetActive( true );
	}

	public Field currentFieldActive () {
		return currentField;
	}

	public bool isFinishEnabled () {
		return currentValue == requireValue;
	}

	/// <summary>
	/// Unlock progress is kept per world under levelName + "Unlocked" and only ever rises. If the
	/// stored value is 3, finishing level 5 writes 5 (3 + 1 ≤ 5), while replaying level 2 or 3
	/// leaves it at 3.
	/// </summary>
	public void levelFinish () {
		GA.API.Design.NewEvent("game_level_completed_" + levelName + "_" + currentLevel, 0);

		int currentLevelUnlocked = PlayerPrefs.GetInt(levelName + "Unlocked", 0);
		if( currentLevelUnlocked + 1 <= currentLevel ) {
			PlayerPrefs.SetInt(levelName + "Unlocked", currentLevel);
		}

		StartCoroutine( fisnishLevel() );

		AdvertisementManager.showComerical(currentLevel);
	}

	/// <summary>
	/// Outro: fades each tile out 0.1 s apart, covers the board with the top mask and hides the
	/// selection indicator. After a further count × 0.1 s it fades in the result pop-up and the
	/// main-menu button.
	/// </summary>
	public IEnumerator fisnishLevel () {
		for (int i = 0; i < fields.Count; i++) {
			yield return new WaitForSeconds (0.1f);
			if ( fields [i] ) {
				new OTTween (fields [i], 0.8f, OTEasing.Linear).Tween ("alpha", 1, 0, OTEasing.Linear);
			}
		}

		new OTTween( topMask, 0.8f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);
		selectIndicator.gameObject.SetActive( false );

		yield return new WaitForSeconds(fields.Count * 0.1f);

		resultPopUp.gameObject.SetActive( true );
		new OTTween( resultPopUp, 0.5f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);

		resultMainMenu.gameObject.SetActive( true );
		new OTTween( resultMainMenu, 0.5f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);

		// Level 20 shows the two message sprites instead of the label and the next-level and
		// free-coins buttons.
		if( currentLevel != 20 ) {

			resultLabel.gameObject.SetActive( true );
			new OTTween( resultLabel, 0.5f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);
			new OTTween( resultLabel, 0.5f, OTEasing.Linear).Tween("scale", new Vector2( 1.5f, 1.5f ));

			resultNextLevel.gameObject.SetActive( true );
			new OTTween( resultNextLevel, 0.5f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);

			resultFreeCoins.gameObject.SetActive( true );
			new OTTween( resultFreeCoins, 0.5f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);

		} else {

			resultMessage1.gameObject.SetActive( true );
			new OTTween( resultMessage1, 0.5f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);

			resultMessage2.gameObject.SetActive( true );
			new OTTween( resultMessage2, 0.5f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);
		}
	}

	public void setIsFlipNeeded( bool needed ) {
		this.isFlipNeeded = needed;
	}

	/// <summary>
	/// This overload does not touch the bool. It only picks which flip tile addValue's toggle pass
	/// skips.
	/// </summary>
	public void setIsFlipNeeded( TwoThreeField needed ) {
		flipNoNeeded = needed;
	}

	public void setIsSemaphoreChangeNeeded( SemaphoreField semaphore ) {
		this.semaphoreNoNeededStateChange = semaphore;
	}

	/// <summary>
	/// The counter lets overlapping coroutines nest. With two running, the count is 2, and the
	/// first decrement leaves 1, so inWaitProcess stays true.
	/// </summary>
	public void incrementWait( ) {
		waitCount++;
		inWaitProcess = waitCount > 0 ? true : false;
	}

	public void decrementWait( ) {
		waitCount--;
		inWaitProcess = waitCount <= 0 ? false : true;
		// Clamping at zero stops an extra decrement from leaving a negative count that later
		// increments would first have to cancel.
		waitCount = waitCount < 0 ? 0 : waitCount;
	}

	/// <summary>
	/// Steps run in order: the tile being left is checked, and possibly destroyed, before
	/// currentField moves to the new tile.
	/// </summary>
	public void addValue ( int addValue, GameObject field, bool isSlideNeed = true, bool isFlipNeedNow = true ) {
		if (soundEnabled) {
			new OTSound ("click");
		}

		this.currentValue += addValue;

		// Glass, Unlocked and Changer tiles are single use, so the tile just left is destroyed.
		// The check compares the exact runtime type name, so a subclass with a different name does
		// not match.
		if( this.currentField.GetComponent<Field>().GetType().ToString().Equals( "GlassField" ) || this.currentField.GetComponent<Field>().GetType().ToString().Equals( "UnlockedField" ) ||  this.currentField.GetComponent<Field>().GetType().ToString().Equals( "ChangerField" ) ) {
			Destroy( this.currentField.gameObject ); 

			Debug.Log("Unistavanje polja!");
		}

		this.currentField = field.GetComponent<Field>();

		this.selectIndicator.position = field.GetComponent<OTSprite>().position;

		this._currentValue.text = currentValue.ToString();

		// Sliders advance only when the level has them and the caller did not pass isSlideNeed
		// false. The first slider is required; the other three are skipped when unset.
		if( isLevelHaveSlider && isSlideNeed) {
			sliderFieldControl.setNextMove( field.GetComponent<OTSprite>() );
			if( sliderFieldControl2 ) {
				sliderFieldControl2.setNextMove( field.GetComponent<OTSprite>() );
			}
			if( sliderFieldControl3 ) {
				sliderFieldControl3.setNextMove( field.GetComponent<OTSprite>() );
			}
			if( sliderFieldControl4 ) {
				sliderFieldControl4.setNextMove( field.GetComponent<OTSprite>() );
			}
		}

		// On each move every flip tile and every semaphore toggles, except the one registered
		// through setIsFlipNeeded or setIsSemaphoreChangeNeeded.
		if( isFlipNeedNow ) {
			foreach ( TwoThreeField flipField in flipFields )
			{
				if( !flipField.Equals( flipNoNeeded ) ) {
					flipField.changeField ();
				}
			}

			foreach ( SemaphoreField semaphore in semaphoreFields )
			{
				if( !semaphore.Equals( semaphoreNoNeededStateChange ) ) {
					semaphore.changeSemaphoreState();
				}
			}
		}

		Debug.Log("Current Value Is: " + currentValue );
	}

	/// <summary>
	/// Moves the selection without changing the total or triggering sliders, flips or tile
	/// destruction. It is ignored while a wait is in progress.
	/// </summary>
	public void emptyMove( GameObject field ) {
		if( !inWaitProcess ) {
			this.currentField = field.GetComponent<Field>();
			this.selectIndicator.position = field.GetComponent<OTSprite>().position;

			this._currentValue.text = currentValue.ToString();

			Debug.Log("Current Value Is: " + currentValue );
		}
	}

	public void ClickPause ( OTObject obj ) {

		// Like the other handlers, this acts only on a touch that began this frame or a mouse
		// press this frame.
		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown (0)) {
			if( !isShowen ) {
				pauseMenu.gameObject.SetActive(true);
				new OTTween(pauseMenu, 0.5f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);

				Transform[] myTransforms = pauseMenu.gameObject.GetComponentsInChildren<Transform>();
				foreach( Transform trans in myTransforms ) {
					// Every child sprite fades from 0 to 1 over 1 s, except those whose alpha is
					// exactly 0.4, which keep it.
					if( trans != pauseMenu.transform && trans.GetComponent<OTSprite>().alpha != 0.4f ) {
						new OTTween(trans.GetComponent<OTSprite>(), 1.0f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);
					}
				}
			}
		}
		
	}

	public void ClickHints( OTObject obj ) {
	
		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown (0)) {
			if( !isShowen ) {
				hintPopUp.gameObject.SetActive(true);
				new OTTween(hintPopUp, 0.5f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);

				Transform[] myTransforms = hintPopUp.gameObject.GetComponentsInChildren<Transform>();
				foreach( Transform trans in myTransforms ) {
					if( trans != hintPopUp.transform && trans.GetComponent<OTSprite>().alpha != 0.4f ) {
						new OTTween(trans.GetComponent<OTSprite>(), 1.0f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);
					}
				}
			}
		}


	}

	/// <summary>
	/// Hides the pause menu at once, without a fade.
	/// </summary>
	public void ClickContinue ( OTObject obj ) {

		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)  || Input.GetMouseButtonDown (0)) {
			pauseMenu.gameObject.SetActive(false);
		}
	}

	public void ClickRestart ( OTObject obj ) {

		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown (0)) {
			// Restarting reloads the current scene, which resets all the state held here.
			Application.LoadLevel( Application.loadedLevelName );
		}
	}


	public void ClickMainMenu ( OTObject obj ) {

		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown (0)) {
			Application.LoadLevel( "MainMenu" );
		}
	}


	public void ClickNextLevel ( OTObject obj ) {

		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown (0)) {
			// The scene name is built from the world and the next number. For example, "World1" at
			// level 4 loads "World1Level5".
			Application.LoadLevel( levelName + "Level" + ( currentLevel + 1 ) );
		}
	}

	public void ClickNextWorld ( OTObject obj ) {
		
		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)  || Input.GetMouseButtonDown (0)) {
			// Only World1 and World2 have a following world. Any other levelName does nothing.
			if( levelName.Equals( "World1" ) ) {
				Application.LoadLevel ("World2Level" + 1);
			} else if( levelName.Equals( "World2" ) ) {
				Application.LoadLevel ("World3Level" + 1);
			}
		}
	}

	/// <summary>
	/// Creates and loads an interstitial under the key "full_screen_commercial", and subscribes
	/// OnAdLoadedEvent so the ad shows as soon as it has loaded.
	/// </summary>
	public void prepareAdMobInterstitialAds () {
		com.microeyes.admob.InterstitialAd ad = com.microeyes.admob.AdmobManager.PrepareInterstitialAd("full_screen_commercial");
		ad.AdUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
		ad.Create();
		ad.Load();
		ad.OnAdLoaded += OnAdLoadedEvent;
	}

	void OnAdLoadedEvent(string a_id)
	{
		// Looks the ad up by the same key used when preparing it.
		com.microeyes.admob.InterstitialAd ad = com.microeyes.admob.AdmobManager.Get<com.microeyes.admob.InterstitialAd>("full_screen_commercial");
		ad.Show();
	}
}
