/*
 * A click from a field neighbouring the active one records a zero-value move on this field. Half a
 * second later breakPoint is hidden and a value is added to fieldToGo, with GameManager's wait
 * counter held for that delay. Awake stores the key "trophy8" as 1.
 */
using System.Collections;

using UnityEngine;

public class BreakPointField:Field {

	public Field fieldToGo;
	private bool isActionHappen=false;
	public GameObject breakPoint;
	public bool isOnSlider=false;
	public SliderFieldControl slider;
	public int valueField=1;

	private void Awake() {
		PlayerPrefs.SetInt("trophy" + 8, 1);
	}

	public override void ClickField(OTObject obj) {
		if (!gameManager.inWaitProcess) {
			if (!locked) {
				if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
					if (isCurrentFieldNeigbs()) {
						gameManager.addValue(0, field.gameObject, true, true);
						if (!isActionHappen) {
							StartCoroutine(sendToField());
						}
						isActionHappen = true;
					}
					else {
						Debug.Log("Imposbile Movements!");
					}
				}
			}
		}
	}

	IEnumerator sendToField() {
		gameManager.incrementWait();
		yield return new WaitForSeconds(0.5f);
		breakPoint.SetActive(false);
		// A valueField of -1 forwards the manager's currentValue instead of a fixed amount.
		if (valueField == -1) {
			gameManager.addValue(gameManager.currentValue, fieldToGo.gameObject, true,false);
		}
		else {
			gameManager.addValue(valueField, fieldToGo.gameObject, true, false);
		}
		if (isOnSlider) {
			// Marks every slider field as already fired, so no break point on the slider starts
			// its coroutine again.
			foreach (OTSprite ot in slider.sliderField) {


				ot.gameObject.GetComponent<BreakPointField>().isActionHappen=true;
			}

		}

		gameManager.decrementWait();
	}

}
