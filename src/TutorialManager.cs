/*
 * Steps through tutorial objects by hiding the current one and enabling the next one; it expects
 * an entry after the current one.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {

	public TutorialTemplate[] tutorials;
	private int currentTutorial = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	public void setNextTutorial(){

		tutorials [currentTutorial].gameObject.SetActive (false);
		tutorials [++currentTutorial].gameObject.SetActive (true);

	}

	private void OnTweenFinish(OTTween tweenObject){

	}
}
