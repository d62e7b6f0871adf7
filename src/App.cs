/*
 * Calls OT.CreateObject with "cube" every half second and restarts the timer each time.
 */
using UnityEngine;

public class App : MonoBehaviour {	


	
	float t;
	
	void Start()
	{	
	}

	void Update()
	{		
		t += Time.deltaTime;
		if (t > 0.5f)
		{
			OT.CreateObject("cube");
			t = 0;
		}
	}	
}
