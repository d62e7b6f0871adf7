/*
 * A field worth 2 or 3 that flips between its values. Each change squeezes the sprite to zero
 * width, swaps the number and texture after 0.1 seconds, and regrows it to startSize, holding the
 * GameManager wait counter meanwhile. A valid click registers this field for flipping with the
 * GameManager around the addValue call.
 */
using UnityEngine;
using System.Collections;

public class TwoThreeField : Field {

	private int effectiveNumber;
	private int currentNumberEffective = 0;

	public Texture[] currentTextures;

	private int[] numbers = new int[]{2, 3};

	public float startSize = 70f;

	void Awake(){
		
		PlayerPrefs.SetInt ("trophy" + 15, 1);
		
	}

	void Start(){
	
		effectiveNumber = numbers [0];
		gameManager = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		field.onInput = ClickField;

		// The flip in Start moves the index to 1 at once, so the field first shows numbers[1],
		// which is 3.
		StartCoroutine (changeFields ());

		// Being locked and being on light each add one to lockCount, and the field is locked while
		// the count is above zero.
		if (locked)
			lockCount++;

		if (isOnLight)
			lockCount++;

		locked = lockCount > 0 ? true : false;

	}

	public override void ClickField(OTObject obj){

		if (!gameManager.inWaitProcess && !locked) {

			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) {

				if (isCurrentFieldNeigbs ()) {
					
					Debug.Log ("Do action with Field");

					gameManager.setIsFlipNeeded (this);
					gameManager.addValue (effectiveNumber, field.gameObject, true, true);
					gameManager.setIsFlipNeeded (null);

				} else {

					Debug.Log ("Imposbile Movements!");

				}

			}

		}

	}

	public void changeField(){
		StartCoroutine (changeFields ());
	}

	private IEnumerator changeFields(){
	
		gameManager.incrementWait ();

		new OTTween (GetComponent<OTSprite> (), 0.3f, OTEasing.Linear).Tween ("size", new Vector2 (0f, GetComponent<OTSprite> ().size.y));

		yield return new WaitForSeconds (0.1f);

		if (currentNumberEffective + 1 < currentTextures.Length) {
		
			currentNumberEffective++;

		} else {

			currentNumberEffective = 0;

		}

		effectiveNumber = numbers [currentNumberEffective];


		GetComponent<OTSprite> ().image = currentTextures [currentNumberEffective];
		new OTTween (GetComponent<OTSprite> (), 0.3f, OTEasing.Linear).Tween ("size", new Vector2 (startSize, GetComponent<OTSprite> ().size.y));

		gameManager.decrementWait ();

	}

}
