/*
 * On start, finds the object named Cube, keeps its Example component, then destroys that object.
 */
using UnityEngine;

public class Example : MonoBehaviour {

    public GameObject objekat;
    public Example objekatExample;

	// Use this for initialization
	void Start () {
        this.objekat = GameObject.Find("Cube");
       
        this.objekatExample = objekat.GetComponent(typeof(Example)) as Example;


        Destroy(objekat);


	}
	
}
