// Stand-in for the iOS store and Game Center bridge: each call writes a log line. The store
// answers nothing, so no purchase is paid and a restore finds nothing.
using UnityEngine;

public static class iOSSDK
{
	public static void pay(int itemID)
	{
		Debug.Log("iOSSDK: pay " + itemID);
	}

	public static void showLeaderboard()
	{
		Debug.Log("iOSSDK: showLeaderboard");
	}

	public static void restorePayment()
	{
		Debug.Log("iOSSDK: restorePayment");
	}
}
