/*
 * Half of a heart. Clicking it from a neighbouring tile moves there with no change to the total,
 * then reports its side to the linked HeartField.
 */
using UnityEngine;

public class HeartHalfField : Field {
	
	public HeartField.HeartType heartType;
	public HeartField heartField;

	public override void ClickField ( OTObject obj ) {

		if( !gameManager.inWaitProcess && !locked ) {
			if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)  || Input.GetMouseButtonDown (0)) {
				Debug.Log("Locked: " + locked);
				if( isCurrentFieldNeigbs() ) {
					Debug.Log("Do action with Field");
					gameManager.addValue( 0, this.field.gameObject );

					// Called after addValue, so the move and any flip pass finish before the heart
					// updates.
					heartField.oneHeartActivated ( heartType );
				} else {
					Debug.Log("Imposbile Movements!");
				}
			}
		}
	}
}
