/*
 * A single-use tile worth valueField. A click from a neighbouring tile adds that value through
 * addValue, and addValue destroys a GlassField when the player moves off it. Awake sets a trophy
 * flag in PlayerPrefs whenever one loads.
 */
using UnityEngine;

public class GlassField : Field {

	public int valueField = 1;

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt( "trophy" + 7, 1 );
	}

	public override void ClickField ( OTObject obj ) {

		if( !gameManager.inWaitProcess && !locked ) {
			if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)  || Input.GetMouseButtonDown (0)) {
				if( isCurrentFieldNeigbs() ) {
					Debug.Log("Do action with Field");
					gameManager.addValue( valueField, this.field.gameObject );
				} else {
					Debug.Log("Imposbile Movements!");
				}
			}
		}
	}
}
