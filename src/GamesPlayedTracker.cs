/*
 * Counts finished games: each GameHasEnded event adds one to a PlayerPrefs counter and submits the
 * new total to the TotalGamesPlayed leaderboard, and GetGamesPlayed reads that same counter.
 */
using UnityEngine;

public class GamesPlayedTracker : MonoBehaviour {
    private static string _prefKey = "Records_GamesPlayed";

	void Start () {
	
	}

    /// <summary>
    /// Games that end while this component is disabled are not counted.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener("GameHasEnded", OnEndGame);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("GameHasEnded", OnEndGame);
    }

    void OnEndGame()
    {
        var gamesPlayedPrefs = PlayerPrefs.GetInt(_prefKey, 0);
        gamesPlayedPrefs = gamesPlayedPrefs + 1;

        PlayerPrefs.SetInt(_prefKey, gamesPlayedPrefs);
        SocialGamingManager.SubmitScore(GameLeaderboard.TotalGamesPlayed, gamesPlayedPrefs);
    }

    void Update()
    {

    }

    public static int GetGamesPlayed()
    {
        return PlayerPrefs.GetInt(_prefKey, 0);
    }
}
