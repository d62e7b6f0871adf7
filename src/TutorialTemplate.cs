/*
 * Plays a looping demonstration in which a pointer tweens from point to point in pointToGo. Each
 * arrival pulses the pointer, moves the selection mask to that point, updates the optional value
 * displays and starts the next tween. The pointer's tweens begin at point 1, and point 0 only
 * receives the mask on reset. After the last point, the pointer heads straight back to point 1,
 * or, with restartAfterAnimationFinish, shows the wrong-move markers, pauses and resets to its
 * start.
 */
using UnityEngine;
using System.Collections;

public class TutorialTemplate : MonoBehaviour {

	public OTSprite[] pointToGo;
	public OTSprite pointer;
	public OTSprite maskSelected;
	public OTSprite wrongMove;
	public OTSprite wrongMove2;

	public float pauseDurations = 0.5f;

	private Vector2 startPosition;

	public bool restartAfterAnimationFinish = false;

	public bool wrongMoveEnabled = false;
	public int wrongMoveIndex;

	public bool wrongMoveEnabled2 = false;

	public bool valueIncreasesEnabled = false;
	public OTTextSprite increasesValue;

	private int[] increaseValues = new int[]{1, 2, 3, 2};

	public TutorialManager tutorialManager;
	public OTSprite nextButton;

	public bool isCalculatorEnabled = false;
	public OTTextSprite currentValue;

	public int[] calculatorValues = new int[]{
	
		1,2,3

	};

	private int calculatorCounter = 0;

	private int pointerCurrent = 1;

	// Use this for initialization
	void Start () {
		
		startPosition = gameObject.GetComponent<OTSprite>().toWorld(pointer.position);

		Vector2 goTO = gameObject.GetComponent<OTSprite>().toWorld(pointToGo [pointerCurrent].position);

		OTTween tw = new OTTween(pointer, 0.5f, OTEasing.Linear);
		tw.Tween("position", new Vector2(pointer.position.x, pointer.position.y), new Vector2(goTO.x, goTO.y), OTEasing.Linear).onTweenFinish = OnTweenFinish;

		nextButton.onInput = NextTutorial;

	}

	void Update(){



	}

	/// <summary>
	/// Tween completion is the only thing that drives the loop, so a disabled component stops it
	/// after the current tween.
	/// </summary>
	private void OnTweenFinish(OTTween tweenObject){

		Debug.Log ("Izvrsava ovo!");

		if (enabled) {

			StartCoroutine (waitForNext ());
		
		}

	}

	public IEnumerator waitForNext(){

		new OTTween (pointer, 0.3f, OTEasing.Linear).Tween ("size", new Vector2 (0.2f, 0.22f)).PingPong ();

		yield return new WaitForSeconds (0.3f);

		maskSelected.position = pointToGo [pointerCurrent].position;

		int prevPointer = pointerCurrent;

		// calculatorValues[k] is shown on reaching point k + 1, and negative entries leave the
		// text unchanged. With four points the pointer reaches points 1 to 3, so entries 0 to 2
		// are read.
		if (isCalculatorEnabled && calculatorValues[prevPointer-1] >= 0) {
			currentValue.text = "" + calculatorValues [prevPointer-1];
		}

		if (pointerCurrent + 1 < pointToGo.Length) {
			pointerCurrent++;
		} else {
			
			// Without a restart, the next tween runs straight from the last point back to point 1.
			if (!restartAfterAnimationFinish) {
				pointerCurrent = 1;
			} else {

				if (wrongMoveEnabled) {
				
					wrongMove.gameObject.SetActive (true);

					Vector2 goTO = gameObject.GetComponent<OTSprite> ().toWorld (pointToGo [pointerCurrent].position);

					wrongMove.position = goTO;

				}

				if (wrongMoveEnabled2) {

					wrongMove2.gameObject.SetActive (true);

					Vector2 goTO = gameObject.GetComponent<OTSprite> ().toWorld (pointToGo [pointerCurrent].position);

				}

				yield return new WaitForSeconds (pauseDurations);

				if (isCalculatorEnabled) {
				
					currentValue.text = "0";

				}

				if (wrongMoveEnabled) {

					wrongMove.gameObject.SetActive (false);

				}

				if (wrongMoveEnabled2) {

					wrongMove2.gameObject.SetActive (false);

				}


				// The reset puts the mask on point 0 and the pointer back at its recorded start,
				// so the next tween repeats the first step.
				pointerCurrent = 1;
				maskSelected.position = pointToGo [pointerCurrent-1].position;
				pointer.position = startPosition;


			}
		}

		Vector2 goTO1 = gameObject.GetComponent<OTSprite> ().toWorld (pointToGo [pointerCurrent].position);

		OTTween tw = new OTTween(pointer, 0.5f, OTEasing.Linear);
		tw.Tween("position", new Vector2(pointer.position.x, pointer.position.y), new Vector2(goTO1.x, goTO1.y), OTEasing.Linear).onTweenFinish = OnTweenFinish;

		// The popup sits 0.25 to the left of the point just reached and grows from its small size.
		// Its number cycles 1, 2, 3, 2 through calculatorCounter.
		if (valueIncreasesEnabled) {

			Vector2 goTO = gameObject.GetComponent<OTSprite>().toWorld(pointToGo [prevPointer].position);

			increasesValue.gameObject.SetActive (true);
			increasesValue.position = new Vector2(goTO.x - 0.25f, goTO.y);
			increasesValue.size = new Vector2 (0.00327291f, 0.002026816f);
			increasesValue.alpha = 1f;

			new OTTween (increasesValue, 0.3f, OTEasing.Linear).Tween ("size", new Vector2 (0.005035247f, 0.003118179f));

			increasesValue.text = "+ " + increaseValues[calculatorCounter];

		}

		if (calculatorCounter + 1 < increaseValues.Length) {
			calculatorCounter++;
		} else {
			calculatorCounter = 0;
		}

	}

	public void NextTutorial(OTObject obj){

		if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
		{

			Debug.Log ("AJDE!");

			tutorialManager.setNextTutorial ();
		}

	}
}
