/*
 * Passes valueField to gameManager.addValue on a click, only when the manager isn't waiting, the
 * field is unlocked, a touch or press has just begun and isCurrentFieldNeigbs() holds.
 */
using UnityEngine;

public class NumberField : Field {
	
	public int valueField = 1;

	// Use this for initialization
	void Awake () {			

		// With valueField 3, this sets the key "trophy3" to 1.
		PlayerPrefs.SetInt("trophy" + valueField, 1);

	}

	public override void ClickField(OTObject obj) {
		
		if(!gameManager.inWaitProcess && !locked) {
			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
				
				Debug.Log("Locked: " + locked);
				
				
				if(isCurrentFieldNeigbs()) {
					
					Debug.Log("Do action with Field");	
					// Pozovi metodu za akciju (valueField)	
					gameManager.addValue(valueField, this.field.gameObject, true, true);
				}else {
					Debug.Log("Imposbile Movements!");
				}
				

			}
		}
	}
}
