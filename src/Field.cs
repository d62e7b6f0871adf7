/*
 * Base for clickable board fields. Start finds the GameManager, routes sprite input to ClickField,
 * and turns the locked and isOnLight flags into a lock count.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class Field:MonoBehaviour {
	public OTSprite field;
	public List<Field> neighbours=new List<Field>();

	public GameManager gameManager;

	public bool locked=false;
	public int lockCount=0;


    public bool isOnLight = false;

	// Use this for initialization
	void Start () {
		gameManager=GameObject.Find("GameManager").GetComponent<GameManager>();

		field.onInput = ClickField;

		if (locked) {
			lockCount++;
		}
        if (isOnLight) {
            lockCount++;
        }
		// A field that is both locked and on light starts with a count of 2, so it needs two
		// decrements to unlock.
		locked = lockCount>0?true:false;

	}

	public bool isCurrentFieldNeigbs() {
		Field f=gameManager.currentFieldActive();
		for (int i=0;i<neighbours.Count;i++) {
			if (f == neighbours[i]) {
				return true;
			}
		}

		return false;
	}



    public abstract void ClickField(OTObject obj);

    public void incrementLockField() {
        lockCount++;
        locked = lockCount > 0 ? true : false;

    }

    public void decrementLockField() {
        lockCount--;
        locked = lockCount <= 0 ? false : true;
        // The clamp runs after locked is decided, so extra decrements cannot push the count below
        // 0 and swallow later increments.
        lockCount=lockCount<0?0:lockCount;
    }

}
