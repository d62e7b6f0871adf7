/*
 * Shows or hides a row of trophies one at a time, 0.05 seconds apart, so a row of n entries needs
 * at least n times 0.05 seconds. forceHideAll switches them all off at once.
 */
using UnityEngine;
using System.Collections;

public class TrophyList : MonoBehaviour {

	public Trophy[] trophies;

	public void showThisTrophies(){
	
		StartCoroutine (show());
	
	}

	public IEnumerator show(){

		for (int i = 0; i < trophies.Length; i++) {

			yield return new WaitForSeconds (0.05f);

			trophies [i].gameObject.SetActive (true);

			// Alpha is set one frame after activation. Unlocked entries lose the lock picture, and
			// locked ones show the picture at half alpha.
			yield return new WaitForEndOfFrame ();

			if (PlayerPrefs.GetInt ("trophy" + trophies[i].trophyID, 0) == 1) {

				trophies [i].lockedImage.alpha = 0f;

			} else {

				trophies [i].image.alpha = 0.5f;

			}

		}

	}

	public void forceHideAll(){
	
		for (int i = 0; i < trophies.Length; i++) {

			trophies [i].gameObject.SetActive (false);

		}

	}

	public IEnumerator hide(){
	
		for (int i = 0; i < trophies.Length; i++) {

			Debug.Log ("HIDE ALL!!!!");

			yield return new WaitForSeconds (0.05f);

			trophies [i].gameObject.SetActive (false);

			yield return new WaitForEndOfFrame ();

		}

	}

	public void hideThisTrophies(){
	
		StartCoroutine (hide ());

	}

}
