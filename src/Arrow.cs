/*
 * Tints the sprite with a random color, loops a grow-and-fade tween on it, and passes its parent
 * to OT.DestroyObject 20 seconds after it is enabled.
 */
using UnityEngine;
using System;

public class Arrow : MonoBehaviour {	
	
	OTSprite sprite;
	
	public Color[] arrowColors;

	float t;

	void Start(){

		sprite = GetComponent<OTSprite>();		
		// Scaling by Length - 0.1 keeps the index in range even when Random.value is 1: with 3
		// colors the product tops out at 2.9, which floors to 2.
		if (arrowColors != null && arrowColors.Length > 0)
			sprite.tintColor = arrowColors[(int) System.Math.Floor(UnityEngine.Random.value * (arrowColors.Length - 0.1f))];	
		StartTween(null);

	}
	
	void Update(){

		t += Time.deltaTime;
		if(t > 20){
			OT.DestroyObject(sprite.transform.parent.gameObject);			
		}
	}

	public void OnEnable () {

		t = 0;

	}

	void StartTween(OTTween tween){
	
		sprite.size = new Vector2(0.4f, 0.4f);
		sprite.alpha = 0.75f;
		OTTween tw = new OTTween(sprite, 1.5f, OTEasing.SineOut);
		tw.Tween("size", Vector2.one);
		tw.Tween("alpha", 0);
		tw.onTweenFinish = StartTween;
		
	}
	
}
