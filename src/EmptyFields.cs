/*
 * A click from a field neighbouring the active one, while unlocked and with no wait running, hands
 * the move to GameManager.emptyMove. Awake stores the key "trophy6" as 1.
 */
using UnityEngine;

public class EmptyFields : Field {

    public int valueField = 1;

	// Use this for initialization
	
	private void Awake() {
		PlayerPrefs.SetInt("trophy" + 6, 1);
	}
	
	public override void ClickField (OTObject obj) {
		if (!gameManager.inWaitProcess) {
			if (!locked) {
				if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
					if (isCurrentFieldNeigbs()) {
						Debug.Log("Do action with Field");
						gameManager.emptyMove(field.gameObject);
					}
					else {
						Debug.Log("Imposbile Movements!");
					}
				}
			}
		}
	}

}
