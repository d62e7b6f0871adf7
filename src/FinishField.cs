/*
 * Unlike the other fields, this one ignores inWaitProcess. It needs isFinishEnabled and a
 * neighbouring active field, then records a zero-value move and ends the level.
 */
using UnityEngine;

public class FinishField : Field {

    public int valueField = 1;
	
	public override void ClickField (OTObject obj) {
		if (!locked) {
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began||Input.GetMouseButtonDown(0)) {
				if (gameManager.isFinishEnabled()) {
					if (isCurrentFieldNeigbs()) {
						Debug.Log("Finish Now!");
						gameManager.addValue(0, field.gameObject, true,true);
						gameManager.levelFinish();
					}
				}
			}
		}
	}
}
