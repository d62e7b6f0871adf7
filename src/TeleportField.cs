/*
 * A field that, once the neighbor check passes on a click, calls addValue with 0 on itself, then
 * half a second later calls it again on a destination field.
 */
using UnityEngine;
using System.Collections;

public class TeleportField : Field {

	public int valueField = 1;
	public Field fieldToGo;

	public bool isTargetOnSlider = false;
	public SliderFieldControl slider;

	private bool isActionHappen = false;

	void Awake(){
		
		PlayerPrefs.SetInt ("trophy" + 11, 1);
		
	}

	public override void ClickField(OTObject obj){

		if (!gameManager.inWaitProcess && !locked) {
		
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) {

				if (isCurrentFieldNeigbs ()) {
				
					gameManager.addValue (0, field.gameObject, true, true);

					StartCoroutine (sendToField ());

				} else {

					Debug.Log ("Imposbile Movements!");

				}


			}

		}

	}

	private IEnumerator sendToField(){

		gameManager.incrementWait ();

		yield return new WaitForSeconds(0.5f);

		gameManager.decrementWait ();

		// With isTargetOnSlider set, the destination is whichever slider sprite is active when the
		// delay ends, so the target follows the slider's movement.
		if (!isTargetOnSlider) {

			gameManager.addValue (0, fieldToGo.gameObject, false, false);

		} else {
		
			gameManager.addValue (0, slider.sliderField [slider.currentActiveFieldIndex].gameObject, false, false);

		}

	}

}
