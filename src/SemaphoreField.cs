/*
 * A field whose state moves red, yellow, green and back to red on each changeSemaphoreState call.
 * Red and yellow lock the field and green unlocks it, and the texture shown is semaphoreImages at
 * the state's number. A valid click registers this field with the GameManager only for the
 * duration of the addValue call.
 */
using UnityEngine;

public class SemaphoreField : Field {

	public Texture[] semaphoreImages;
	public SemaphoreState semaphoreState = SemaphoreState.red;


	public enum SemaphoreState{

		red = 0,
		yellow = 1,
		green = 2

	}

	void Awake(){
		
		// Sets PlayerPrefs key trophy17 to 1 when the field loads.
		PlayerPrefs.SetInt ("trophy"+17, 1);
		
	}

	public override void ClickField(OTObject obj){

		if (!gameManager.inWaitProcess && !locked) {
		
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) {

				if (isCurrentFieldNeigbs ()) {
					gameManager.setIsSemaphoreChangeNeeded (this);
					gameManager.addValue (0, field.gameObject, true, true);
					gameManager.setIsSemaphoreChangeNeeded (null);
				} else {
					Debug.Log ("Imposbile Movements!");
				}

			}

		}

	}

	public void changeSemaphoreState(){

		if (semaphoreState == SemaphoreState.red) {

			semaphoreState = SemaphoreState.yellow;
			locked = true;
			field.image = semaphoreImages [1];

		} else {

			if (semaphoreState == SemaphoreState.yellow) {

				semaphoreState = SemaphoreState.green;
				locked = false;
				field.image = semaphoreImages [2];

			} else {
				semaphoreState = SemaphoreState.red;
				field.image = semaphoreImages [0];
				locked = true;
			}

		}

	}


}
