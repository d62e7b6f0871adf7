/*
 * A heart tile put together from two halves. A HeartHalfField reports its side through
 * oneHeartActivated, the image switches to show that half, and once both sides are set the tile's
 * lock count is decremented. Clicking the heart itself moves onto it without changing the total.
 * Awake sets a trophy flag in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class HeartField : Field {

	public enum HeartType {
		leftHeart,
		rightHeart
	}

	public Texture leftSideFull;
	public Texture rightSideFull;
	public Texture allFull;

	private bool heartHalfFieldFirst = false;
	private bool heartHalfFieldSeccond = false;

	public int valueField = 1;

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt( "trophy" + 14, 1 );
	}

	public override void ClickField ( OTObject obj ) {

		if( !gameManager.inWaitProcess && !locked ) {
			if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)  || Input.GetMouseButtonDown (0)) {
				Debug.Log("Locked: " + locked);
				if( isCurrentFieldNeigbs() ) {
					Debug.Log("Do action with Field");
					gameManager.addValue( 0, this.field.gameObject );
				} else {
					Debug.Log("Imposbile Movements!");
				}
			}
		}
	}

	public void oneHeartActivated ( HeartType heartType ) {
		if( heartType == HeartType.leftHeart ) {
			heartHalfFieldFirst = true;
		} else {
			heartHalfFieldSeccond = true;
		}

		StartCoroutine( actionFields( heartType ) );
	}

	/// <summary>
	/// Holds the wait counter for 0.1 s, so no move is accepted during the image change and unlock.
	/// </summary>
	private IEnumerator actionFields ( HeartType heartType ) {
		gameManager.incrementWait ();

		if( heartType == HeartType.leftHeart ) {
			heartHalfFieldFirst = true;
		} else {
			heartHalfFieldSeccond = true;
		}

		setAvailableImage();

		if( heartHalfFieldFirst && heartHalfFieldSeccond ) {
			decrementLockField ();
		}

		yield return new WaitForSeconds(0.1f);
		gameManager.decrementWait ();
	}

	/// <summary>
	/// The final branch covers both halves being set. It is only reached after at least one flag
	/// has been raised.
	/// </summary>
	private void setAvailableImage () {
		if( heartHalfFieldFirst && !heartHalfFieldSeccond ) {
			this.field.image = leftSideFull;
		} else if( !heartHalfFieldFirst && heartHalfFieldSeccond ) {
			this.field.image = rightSideFull;
		} else {
			this.field.image = allFull;
		}
	}

}
