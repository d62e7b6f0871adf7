/*
 * Fades one trophy entry in or out over half a second. showTrophy fades in the unlocked picture if
 * PlayerPrefs key "trophy" plus trophyID equals 1, and the locked picture otherwise, hiding the
 * other picture at once.
 */
using UnityEngine;

public class Trophy : MonoBehaviour {

	public OTSprite image;
	public OTSprite lockedImage;
	public OTTextSprite title;
	public OTTextSprite goodResult;
	public OTTextSprite badResult;

	public int trophyID;

	public void showTrophy(){

		if (PlayerPrefs.GetInt ("trophy" + trophyID, 0) == 1) {
		
			new OTTween (image, 0.5f, OTEasing.Linear).Tween("alpha", 0, 1f, OTEasing.Linear);
			lockedImage.alpha = 0f;

		} else {
			
			new OTTween (lockedImage, 0.5f, OTEasing.Linear).Tween("alpha", 0, 1f, OTEasing.Linear);
			image.alpha = 0f;

		}

		new OTTween (title, 0.5f, OTEasing.Linear).Tween("alpha", 0, 1f, OTEasing.Linear);
	
	}

	public void hideTrophy(){
	
		new OTTween (image, 0.5f, OTEasing.Linear).Tween("alpha", 1, 0, OTEasing.Linear);
		new OTTween (lockedImage, 0.5f, OTEasing.Linear).Tween("alpha", 1, 0, OTEasing.Linear);

		new OTTween (title, 0.5f, OTEasing.Linear).Tween("alpha", 1, 0, OTEasing.Linear);

		// Hiding also switches off both result texts.
		goodResult.Deactivate ();
		badResult.Deactivate ();


	}

}
