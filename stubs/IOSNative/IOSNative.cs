// Stand-in for the iOS Native plugin: Game Center and native pop-ups. Nothing leaves the machine;
// the local player is always there, a pop-up is printed as one line, and a leaderboard result
// carries the player's score as given.
using UnityEngine;

public enum GK_TimeSpan { TODAY, WEEK, ALL_TIME }

public enum GK_CollectionType { GLOBAL, FRIENDS }

public class GK_Score
{
	public readonly long LongScore;
	public readonly int Rank;
	public readonly GK_TimeSpan TimeSpan;
	public readonly GK_CollectionType Collection;

	public GK_Score(long score, int rank, GK_TimeSpan timeSpan, GK_CollectionType collection)
	{
		LongScore = score; Rank = rank; TimeSpan = timeSpan; Collection = collection;
	}
}

public class GK_Leaderboard
{
	public readonly string Id;
	readonly GK_Score[] playerScores;

	public GK_Leaderboard(string id, params GK_Score[] playerScores) { Id = id; this.playerScores = playerScores; }

	/// <summary>The player's score over that time span and collection, or null if there is none.</summary>
	public GK_Score GetCurrentPlayerScore(GK_TimeSpan timeSpan, GK_CollectionType collection)
	{
		foreach (GK_Score s in playerScores)
			if (s.TimeSpan == timeSpan && s.Collection == collection) return s;
		return null;
	}
}

public class GK_LeaderboardResult : SA.Common.Models.Result
{
	public readonly GK_Leaderboard Leaderboard;

	public GK_LeaderboardResult(GK_Leaderboard leaderboard, bool succeeded) : base(succeeded) { Leaderboard = leaderboard; }
}

public class GK_Player
{
	public readonly string Id;
	public readonly string Alias;

	public GK_Player(string id, string alias) { Id = id; Alias = alias; }
}

public static class GameCenterManager
{
	public static readonly GK_Player Player = new GK_Player("local_player", "Player");

	public static void LoadLeaderboardInfo(string leaderboardId)
	{
		Debug.Log("Game Center: load leaderboard " + leaderboardId);
	}
}

public static class IOSNativePopUpManager
{
	public static void showMessage(string title, string message)
	{
		Debug.Log("iOS pop-up: " + title + ": " + message);
	}
}
