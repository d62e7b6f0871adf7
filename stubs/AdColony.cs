// Stand-in for the AdColony SDK: configuring it is logged, no ad network is reached.
using UnityEngine;

public static class AdColony {
	public static void Configure(string appVersion, string appId, string[] zoneIds) {
		Debug.Log("AdColony configured: " + appId + " " + string.Join(",", zoneIds));
	}
}
