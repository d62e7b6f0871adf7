/*
 * Pages through rows of trophies with two arrow sprites. Each step hides every row, waits half a
 * second, then shows the chosen row. Enabling the screen shows the first row and resets the page.
 */
using UnityEngine;
using System.Collections;

public class TrophiesManager : MonoBehaviour {

	public TrophyList[] trophies;

	private int currentTrophy = 0;

	public OTSprite rightArrow;
	public OTSprite leftArrow;

	public void Start () {
	
		rightArrow.onInput = NextTrophy;
		leftArrow.onInput = PrevTrophy;

	}

	public void OnEnable () {
	
		trophies [0].showThisTrophies ();
		currentTrophy = 0;

	}

	private IEnumerator showTrophiesRow(int row){
	
		for (int i = 0; i < trophies.Length; i++) {
			trophies [i].hideThisTrophies ();
		}
		yield return new WaitForSeconds (0.5f);

		if (row == -1) {
			yield break;
		}

		trophies [row].showThisTrophies ();

	}

	public void hideAllTrophis(){
	
		for (int i = 0; i < trophies.Length; i++) {
			trophies [i].forceHideAll();
		}

	}

	public void NextTrophy(OTObject obj){

		if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
		{
			Debug.Log ("Next!!!!");

			// The index changes before the coroutine starts, so quick taps move the page at once;
			// it always stays between 0 and trophies.Length - 1.
			if (currentTrophy + 1 < trophies.Length) {
				StartCoroutine (showTrophiesRow (++currentTrophy));
			}

		}

	}

	public void PrevTrophy(OTObject obj){

		if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
		{
			Debug.Log ("Next!!!!");

			if (currentTrophy - 1 >= 0) {
				StartCoroutine (showTrophiesRow (--currentTrophy));
			}

		}

	}

	/// <summary>
	/// Writes the same key format that Trophy and TrophyList read.
	/// </summary>
	public static void unlockTrophy(string ID){
		
		PlayerPrefs.SetInt ("trophy" + ID, 1);

	}

}
