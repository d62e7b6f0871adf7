/*
 * Yes/no pop-up wired up in Start: either button hides it on a new touch or mouse press, and yes
 * first sets World1Unlocked, World2Unlocked and World3Unlocked to 0.
 */
using UnityEngine;

public class ResetLevelsPopUp : MonoBehaviour {

	public OTSprite yes;
	public OTSprite no;

	// Use this for initialization
	void Start () {
		yes.onInput = ResetAllLevelsYES;
		no.onInput = ResetAllLevelsNO;
	}

	public void ResetAllLevelsYES(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			// MainMenu keeps world 2 or 3 locked while the previous world's count is below 17.
			PlayerPrefs.SetInt("World1Unlocked", 0);
			PlayerPrefs.SetInt("World2Unlocked", 0);
			PlayerPrefs.SetInt("World3Unlocked", 0);
			this.gameObject.SetActive(false);
		}
	}
	
	public void ResetAllLevelsNO(OTObject obj) {
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0)) {
			this.gameObject.SetActive(false);
		}
	}
}
