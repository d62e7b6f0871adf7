/*
 * A field that, once the neighbor check passes on a click, calls addValue with 0 on itself, lowers
 * the lock count of one or two target fields and hides their padlocks.
 */
using UnityEngine;

public class UnlockedField : Field {

	public Field fieldForUnlock;
	public Field fieldForUnlock2;

	public OTSprite padlock;
	public OTSprite padlock2;

	void Awake(){
		
		PlayerPrefs.SetInt ("trophy" + 12, 1);
		
	}

	public override void ClickField(OTObject obj){

		if (!gameManager.inWaitProcess && !locked) {
		
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) {

				if (isCurrentFieldNeigbs ()) {
					
					Debug.Log ("Do action with Field");

					gameManager.addValue (0, field.gameObject, true, true);

					fieldForUnlock.decrementLockField ();

					padlock.gameObject.SetActive (false);

					// The second target is optional, but the first must always be assigned.
					if (fieldForUnlock2) {

						fieldForUnlock2.decrementLockField ();
						padlock2.gameObject.SetActive (false);

					}
						
				} else {

					Debug.Log ("Imposbile Movements!");

				}

			}

		}

	}

}
