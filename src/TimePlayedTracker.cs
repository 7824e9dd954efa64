/*
 * Keeps a running total of play time: on GameHasEnded it adds the finished game's
 * ScoreData.elapsedTime to a PlayerPrefs total and submits that total to the TotalTimePlayed
 * leaderboard.
 */
using UnityEngine;

public class TimePlayedTracker : MonoBehaviour {
    private static string _prefKey = "Records_TimePlayed";

    void Start()
    {

    }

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
        // If no object is tagged scoreKeeper, nothing is recorded for that game.
        GameObject scoreGO = GameObject.FindGameObjectWithTag("scoreKeeper");

        if(scoreGO != null)
        {
            ScoreData scoreData = scoreGO.GetComponent<ScoreData>();
            // The cast drops the fraction, so 59.9 becomes 59 and the remainder is lost each game.
            int timeElapsed = (int)scoreData.elapsedTime;
            int timeTotal = PlayerPrefs.GetInt(_prefKey, 0);
            timeTotal += timeElapsed;

            PlayerPrefs.SetInt(_prefKey, timeTotal);
            SocialGamingManager.SubmitScore(GameLeaderboard.TotalTimePlayed, timeTotal);
        }
    }

    public static int GetTimePlayed()
    {
        return PlayerPrefs.GetInt(_prefKey, 0);
    }
}
