/*
 * A switch tile that toggles two groups of tiles. Moving onto it unlocks one group and brightens
 * it to alpha 1, while it locks the other and dims it to 0.1; the next activation swaps the
 * groups. isActive records which group a click will light and chooses the tile's texture. Each
 * toggle holds the GameManager wait counter for 0.4 s, longer than the 0.3 s fades, so clicks are
 * refused mid-transition. Awake sets a trophy flag in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class LightField : Field {

	public OTSprite[] fieldsForActive;
	public OTSprite[] fieldsForActive2;
	public Texture firstTextures;
	public Texture secondTextures;

	public bool isActive = true;
	public float startSize = 70f;

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt( "trophy" + 16, 1 );
	}

	public override void ClickField ( OTObject obj ) {

		if( !gameManager.inWaitProcess && !locked ) {
			if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)  || Input.GetMouseButtonDown (0)) {
				if( isCurrentFieldNeigbs() ) {
					Debug.Log("Do action with Field");
					gameManager.addValue( 0, this.field.gameObject );

					StartCoroutine( changeFields ( isActive ) );
				} else {
					Debug.Log("Imposbile Movements!");
				}
			}
		}
	}

	/// <summary>
	/// Always takes the false branch: it lights the second group, dims the first, and then flips
	/// isActive like a click does.
	/// </summary>
	public void inactiveFields () {

		StartCoroutine( changeFields ( false ) );
	}

	public IEnumerator changeFields ( bool setToActive ) {
		gameManager.incrementWait ();

		if (setToActive) {
			for (int i = 0; i < fieldsForActive.Length; i++) {
				// Null entries are skipped. Every other entry must carry a Field component, whose
				// lock count is changed here.
				if( fieldsForActive[i] ) {
					fieldsForActive [i].gameObject.GetComponent<Field> ().decrementLockField ();
					// Fading from the current alpha means a tile caught mid-fade continues from
					// where it is instead of jumping.
					new OTTween (fieldsForActive [i], 0.3f, OTEasing.Linear).Tween ("alpha", fieldsForActive [i].alpha, 1f);
				}
			}

			for (int i = 0; i < fieldsForActive2.Length; i++) {
				if( fieldsForActive2[i] ) {
					fieldsForActive2 [i].gameObject.GetComponent<Field> ().incrementLockField ();
					new OTTween (fieldsForActive2 [i], 0.3f, OTEasing.Linear).Tween ("alpha", fieldsForActive2 [i].alpha, 0.1f);
				}
			}
		} else {
			for (int i = 0; i < fieldsForActive2.Length; i++) {
				if( fieldsForActive2[i] ) {
					fieldsForActive2 [i].gameObject.GetComponent<Field> ().decrementLockField ();
					new OTTween (fieldsForActive2 [i], 0.3f, OTEasing.Linear).Tween ("alpha", fieldsForActive2 [i].alpha, 1f);
				}
			}

			for (int i = 0; i < fieldsForActive.Length; i++) {
				if( fieldsForActive[i] ) {
					fieldsForActive [i].gameObject.GetComponent<Field> ().incrementLockField ();
					new OTTween (fieldsForActive [i], 0.3f, OTEasing.Linear).Tween ("alpha", fieldsForActive [i].alpha, 0.1f);
				}
			}
		}

		// isActive flips after the groups are applied. A click with isActive true lights the first
		// group and leaves isActive false, so the next click lights the second.
		isActive = !isActive;

		if (isActive) {
			this.field.image = firstTextures;
		} else {
			this.field.image = secondTextures;
		}

	
		yield return new WaitForSeconds(0.4f);

		gameManager.decrementWait ();
	}

}
