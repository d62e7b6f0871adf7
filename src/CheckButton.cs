using UnityEngine;

public class CheckButton : MonoBehaviour {

	public OTSprite clickableButton;
	public OTSprite stateImage;

	bool checkState=true;

	public delegate void OnClick(bool state);

	public event OnClick OnClickEvent;


	void Start () {
		// Registered in Start, so Initialize may run first without losing the click handler.
		clickableButton.onInput = new OTObject.ObjectDelegate(checkEvent);	
	}
	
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
		if (UnityEngine.Input.touchCount > 0 && UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began || UnityEngine.Input.GetMouseButtonDown(0)) {
			Debug.Log("Check!");
			checkState = !checkState;
			stateImage.gameObject.SetActive(checkState);
			// Throws if no listener has subscribed to OnClickEvent.
			OnClickEvent(checkState);
		}
	}
}
