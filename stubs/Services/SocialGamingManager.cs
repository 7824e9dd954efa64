// Stand-in for the sign-in, analytics and leaderboard service: signed out; submitted scores are kept in memory.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class SocialGamingManager : MonoBehaviour
{
	public const string LEADERBOARD_EASY_LOCKDOWN = "level1_easy";

	// Best score per leaderboard id, for ScoreRetriever to read back.
	internal static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

	public static bool IsSignedin { get { return false; } }

	public static void logEvent(string eventName, bool timed = false) { Debug.Log("SocialGamingManager: logEvent " + eventName); }

	public static void logEventWithParameters(string eventName, Dictionary<string, string> parameters, bool timed)
	{
		var parts = new List<string>();
		foreach (var p in parameters) parts.Add(p.Key + "=" + p.Value);
		Debug.Log("SocialGamingManager: logEvent " + eventName + " " + string.Join(" ", parts));
	}

	public static void ShowLeaderboards() { Debug.Log("SocialGamingManager: ShowLeaderboards"); }

	public static void ShowLeaderboards(GameLeaderboard leaderboard) { Debug.Log("SocialGamingManager: ShowLeaderboards " + GetLeaderboardID(leaderboard)); }

	public static void SubmitScore(GameLeaderboard leaderboard, long score)
	{
		string id = GetLeaderboardID(leaderboard);
		long best;
		if (!scores.TryGetValue(id, out best) || score > best) scores[id] = score;
		Debug.Log("SocialGamingManager: SubmitScore " + id + " " + score.ToString(CultureInfo.InvariantCulture));
	}

	// Three leaderboards per game type, in Easy, Normal, Hard order.
	public static GameLeaderboard MapToLeaderboard(GameType gameType, DifficultyMode.DMode mode)
	{
		int d = mode == DifficultyMode.DMode.Easy ? 0 : mode == DifficultyMode.DMode.Normal ? 1 : 2;
		return (GameLeaderboard)((int)gameType * 3 + d);
	}

	public static string GetLeaderboardID(GameLeaderboard leaderboard) { return leaderboard.ToString().ToLowerInvariant(); }

	public ScoreRetriever RetrieveLeaderboard(string leaderboardId) { return new ScoreRetriever(leaderboardId, null); }
}

// Reads back the scores submitted to one leaderboard: the local player's entry, if any.
public class ScoreRetriever
{
	public event System.Action<List<ScoreEntry>> scoresLoaded;
	string _id;
	System.Action<ScoreEntry> _callback;

	public ScoreRetriever(string leaderboardId, System.Action<ScoreEntry> callback) { _id = leaderboardId; _callback = callback; }

	public void LoadScores()
	{
		var entries = new List<ScoreEntry>();
		long score;
		if (SocialGamingManager.scores.TryGetValue(_id, out score))
			entries.Add(new ScoreEntry("Player", score, "local", false, 1, _id) { isLocalPlayer = true });
		if (scoresLoaded != null) scoresLoaded(entries);
		if (_callback != null) _callback(entries.Count > 0 ? entries[0] : null);
	}

	public void CleanUp() { scoresLoaded = null; _callback = null; }
}
