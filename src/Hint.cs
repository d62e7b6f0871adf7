/*
 * Hides the object it is attached to when its continue button is pressed. GameManager.ClickHints
 * is what shows that pop-up.
 */
using UnityEngine;

public class Hint : MonoBehaviour {

	public OTSprite continueButton;


	// Use this for initialization
	void Start () {
		continueButton.onInput = ContinuePlay;
	}

	public void ContinuePlay ( OTObject obj ) {

		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)  || Input.GetMouseButtonDown (0)) {
			this.gameObject.SetActive(false);
		}
	}
}
