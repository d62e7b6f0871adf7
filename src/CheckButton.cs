/*
 * A press on clickableButton flips checkState, shows or hides stateImage to match, and passes the
 * new state to OnClickEvent subscribers.
 */
using UnityEngine;

public class CheckButton : MonoBehaviour {

	public OTSprite clickableButton;
	public OTSprite stateImage;

	bool checkState=true;

	public delegate void OnClick(bool state);

	public event OnClick OnClickEvent;


	void Start () {
		clickableButton.onInput = checkEvent;	
	}
	
	/// <summary>
	/// Sets the state and the image without raising OnClickEvent.
	/// </summary>
	public void Initialize(bool state) {
		checkState = state;
		stateImage.gameObject.SetActive(checkState);
	}

	public bool checkedField {
		get {
			return checkState;
		}
	} 

	public void checkEvent(OTObject obj) {
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			Debug.Log("Check!");
			checkState = !checkState;
			stateImage.gameObject.SetActive(checkState);
			OnClickEvent(checkState);
		}
	}
}
