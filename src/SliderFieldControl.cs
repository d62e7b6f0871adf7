/*
 * Moves a set of sprites through fixed slots. Only one sprite is active at a time. Each slide
 * tweens that sprite to the next slot's start position, then hides it and shows the sprite that
 * belongs to that slot. Start records every sprite's starting position. setNextMove triggers a
 * slide for any field that is not one of the slider's own sprites. The GameManager wait counter is
 * held for the whole slide.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SliderFieldControl : MonoBehaviour {

	public SliderSide sliderSide = SliderSide.vertical;
	public Direction direction = Direction.down;

	public enum SliderSide{
	
		horizontal = 0,
		vertical = 1
	
	}

	public enum Direction{
	
		up = 0,
		down = 1
	
	}

	public List<OTSprite> sliderField =  new List<OTSprite>();
	public List<Vector2> sliderFieldV2 = new List<Vector2>();


	private bool sliderBrooken = false;
	public int currentActiveFieldIndex = 0;
	private int lastIndex = 0;


	public GameManager gameManager;

	void Awake(){
		PlayerPrefs.SetInt ("trophy" + 10, 1);
	}

	// Use this for initialization
	void Start () {

		gameManager = GameObject.Find ("GameManager").GetComponent<GameManager> ();


		// sliderFieldV2[i] is the start position of sliderField[i]; slides use these stored
		// positions, not the sprites' live ones.
		for (int i = 0; i < sliderField.Count; i++) {
		
			sliderField [i].gameObject.SetActive (true);
			sliderFieldV2.Add (sliderField [i].position);

			if (i != currentActiveFieldIndex) {
			
				sliderField [i].gameObject.SetActive (false);

			}

		}

	}
	


	public void setNextMove(OTSprite field){

		Debug.Log ("Slider call");

		if (!isFieldOneOfSlide (field)) {
		
			StartCoroutine (slideField (field));

		}

	}

	public IEnumerator slideField(OTSprite field){

		if (sliderBrooken) yield break;

		Debug.Log ("SLIDE FILD: " + field);

		gameManager.incrementWait ();

		// If the active sprite has been destroyed, the slider is marked broken so later slides
		// exit at once, and the wait counter is still released.
		if (!sliderField [currentActiveFieldIndex]) {
		
			sliderBrooken = true;

			gameManager.decrementWait ();

			yield break;

		}

		Vector2 currentFieldPosition = sliderField [currentActiveFieldIndex].gameObject.transform.position;

		Debug.Log ("Position: " + currentFieldPosition);

		OTTween tw = new OTTween (sliderField [currentActiveFieldIndex], 0.2f, OTEasing.Linear);
		tw.Tween ("position", currentFieldPosition, sliderFieldV2 [getNextIndex ()], OTEasing.Linear);

		yield return new WaitForSeconds(0.2f);


		if (!sliderField [currentActiveFieldIndex]) {

			sliderBrooken = true;

			gameManager.decrementWait ();

			yield break;

		}

		sliderField [getNextIndex ()].gameObject.SetActive (true);
		sliderField [getNextIndex ()].enabled = true;
		// The sprite that moved is put back at its own slot and hidden, so the newly shown sprite
		// appears where the moving one arrived.
		sliderField [currentActiveFieldIndex].position = currentFieldPosition;
		sliderField [currentActiveFieldIndex].gameObject.SetActive (false);

		currentActiveFieldIndex = getNextIndex ();

		gameManager.decrementWait ();

	}

	/// <summary>
	/// Bounces between the ends of the list: with three sprites the index runs 0, 1, 2, 1, 0, 1.
	/// Direction flips only at an end, so the repeated calls in slideField all return the same
	/// index.
	/// </summary>
	private int getNextIndex(){

		int nextIndex = 0;

		if (direction == Direction.down) {
		
			if (currentActiveFieldIndex + 1 >= sliderField.Count) {
				nextIndex = currentActiveFieldIndex - 1;
				direction = Direction.up;
			} else {
				nextIndex = currentActiveFieldIndex + 1;
			}

		} else {
		
			if (currentActiveFieldIndex - 1 < 0) {
				nextIndex = currentActiveFieldIndex + 1;
				direction = Direction.down;
			} else {
				nextIndex = currentActiveFieldIndex - 1;
			}

		} 

		return nextIndex;

	}

	public bool isFieldOneOfSlide(OTSprite field){

		return sliderField.Contains (field);

	}

}
