// Stand-in for the Umeng analytics kit: each call writes a log line.
using UnityEngine;

namespace Umeng
{
	public static class Analytics
	{
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			// Ignores the app key, which the real kit needs to start reporting.
			Debug.Log("Umeng: start " + channelId);
		}
	}

	public static class GA
	{
		public enum PaySource
		{
			Source20 = 20
		}

		public static void StartLevel(string level)
		{
			Debug.Log("Umeng: StartLevel " + level);
		}

		public static void FinishLevel(string level)
		{
			Debug.Log("Umeng: FinishLevel " + level);
		}

		public static void FailLevel(string level)
		{
			Debug.Log("Umeng: FailLevel " + level);
		}

		public static void Pay(double cash, PaySource source, string item, int amount, double price)
		{
			Debug.Log("Umeng: Pay " + item + " " + cash);
		}
	}
}
