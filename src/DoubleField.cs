/*
 * A click from a field neighbouring the active one, while no wait runs, passes GameManager's
 * currentValue to addValue as this move's amount. Awake stores the key "trophy9" as 1.
 */
using UnityEngine;

public class DoubleField : Field {

	// Use this for initialization
	private void Awake() {
		PlayerPrefs.SetInt("trophy" + 9, 1);
	}
	
	public override void ClickField (OTObject obj) {
		if (!gameManager.inWaitProcess) {
			if (!locked) {
				if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
					if (isCurrentFieldNeigbs()) {
						Debug.Log("Do action with Field");
						gameManager.addValue(gameManager.currentValue, field.gameObject, true, true);
					}
					else {
						Debug.Log("Imposbile Movements!");
					}
				}
			}
		}
	}

}
