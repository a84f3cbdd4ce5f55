// Stand-in for the common library of the Ultimate Mobile / Android Native / iOS Native plugins:
// the SA.Common.Pattern namespace (imported by the game, which binds Singleton<T> to its own
// global class), the Result that plugin callbacks carry, and the Google Analytics client, which
// sends nothing and prints one line per hit.
using UnityEngine;

namespace SA.Common.Pattern
{
	// The game imports this namespace but uses none of its types; its Singleton<T> is the game's own.
	internal static class Namespace { }
}

namespace SA.Common.Models
{
	public class Result
	{
		public bool IsSucceeded { get; private set; }

		public Result(bool succeeded) { IsSucceeded = succeeded; }
	}
}

namespace SA.Analytics.Google
{
	public class Manager
	{
		static readonly Manager client = new Manager();
		static string trackingId;

		public static Manager Client { get { return client; } }

		public static void SetTrackingId(string id)
		{
			trackingId = id;
			Debug.Log("Google Analytics: tracking id " + id);
		}

		public void SendScreenHit(string screenName)
		{
			Debug.Log("Google Analytics (" + trackingId + "): screen " + screenName);
		}

		public void SendEventHit(string category, string action, string label, int value)
		{
			Debug.Log("Google Analytics (" + trackingId + "): event " + category + " / " + action + " / " + label + " = " + value);
		}
	}
}
