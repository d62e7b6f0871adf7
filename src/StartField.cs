/*
 * Overrides the click handler with a press check whose branch does nothing.
 */
using UnityEngine;

public class StartField : Field {

	public int valueField = 1;

	public override void ClickField(OTObject obj){

		if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) {
		
		}

	}

}
