/*
 * A click from a field neighbouring the active one records a zero-value move on this field, then
 * reskins each field in fieldForChange with filedTwoImage and sets any NumberField's valueField to
 * 2. Fields outside the slider each fade out over 0.2 seconds, swap image and fade back in, one
 * after another. A field that belongs to the level's slider applies the same change to every
 * slider field instead. GameManager's wait counter is held for the whole sequence, so clicks on
 * other fields are ignored until it ends. Awake stores the key "trophy13" as 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChangerField : Field {

	public Texture filedTwoImage;
	public List<Field> fieldForChange=new List<Field>();
	


	private void Awake() {
		PlayerPrefs.SetInt("trophy" + 13, 1);
	}
	public override void ClickField(OTObject obj) {
		if (!gameManager.inWaitProcess) {
			if (!locked) {
				if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
					if (isCurrentFieldNeigbs()) {
						Debug.Log("Do action with Field");

						gameManager.addValue(0, field.gameObject, true, true);

						StartCoroutine(changeFields());
					}
					else {
						Debug.Log("Imposbile Movements!");
					}
				}
			}
		}
	}

	IEnumerator changeFields() {
		gameManager.incrementWait();
		foreach (Field f in fieldForChange) {
			if (f) { 
				// Reads as "the level has no slider, or this field is not on it". In either case
				// the continue skips the slider branch below.
				if (gameManager.isLevelHaveSlider && !gameManager.sliderFieldControl.isFieldOneOfSlide(f.GetComponent<OTSprite>()) || !gameManager.isLevelHaveSlider) {

						new OTTween(f.gameObject.GetComponent<OTSprite>(), 0.2f, OTEasing.Linear).Tween("alpha", 1, 0, OTEasing.Linear);
					yield return new WaitForSeconds(0.2f);
						f.gameObject.GetComponent<OTSprite>().image = filedTwoImage;
					new OTTween(f.gameObject.GetComponent<OTSprite>(), 0.2f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);
					if (f.GetComponent<NumberField>()) {
						f.GetComponent<NumberField>().valueField = 2;
					}
					continue;
				}
			}
			// A null or destroyed entry is skipped here too.
			if (f && gameManager.isLevelHaveSlider) {
				if ((f.gameObject.activeSelf)&&(gameManager.sliderFieldControl.isFieldOneOfSlide(f.GetComponent<OTSprite>()))) {
					foreach (OTSprite ot in gameManager.sliderFieldControl.sliderField) {
						if (ot.gameObject.activeSelf) {
							new OTTween(ot.gameObject.GetComponent<OTSprite>(), 0.2f, OTEasing.Linear).Tween("alpha", 1, 0, OTEasing.Linear);
							yield return new WaitForSeconds(0.2f);
							ot.gameObject.GetComponent<OTSprite>().image = filedTwoImage;
							new OTTween(ot.gameObject.GetComponent<OTSprite>(), 0.2f, OTEasing.Linear).Tween("alpha", 0, 1, OTEasing.Linear);
							if (ot.GetComponent<NumberField>()) {
								ot.GetComponent<NumberField>().valueField = 2;
							}


						}
						else {
							// An inactive slider field is switched on just long enough to set its
							// image and value without a fade, then switched off again.
							ot.gameObject.SetActive(true);
							ot.gameObject.GetComponent<OTSprite>().image = filedTwoImage;
							if (ot.GetComponent<NumberField>()) {
								ot.GetComponent<NumberField>().valueField = 2;
							}
							ot.gameObject.SetActive(false);
						}
					}
				}
			}
		}
		gameManager.decrementWait();
	}

	

}
