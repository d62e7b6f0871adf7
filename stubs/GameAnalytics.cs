// Stand-in for the GameAnalytics SDK (GA): design events are logged, nothing is sent.
using UnityEngine;

public static class GA {
	public static readonly GAApi API = new GAApi();
}

public class GAApi {
	public readonly GADesign Design = new GADesign();
}

public class GADesign {
	public void NewEvent(string eventName, float eventValue) {
		Debug.Log("GA event: " + eventName + " " + eventValue);
	}
}
