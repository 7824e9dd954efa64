/*
 * Fills the games-played and time-played labels once, in Start.
 */
using UnityEngine;
using System;

public class RecordsView : MonoBehaviour {

    public UILabel gamesPlayedLabel;
    public UILabel timePlayedLabel;

	void Start() {
        gamesPlayedLabel.text = GetGamesPlayed();
        timePlayedLabel.text = GetTimePlayed();
	}
	
    void Update() {
	}

    string GetGamesPlayed() {
        int numGamesPlayed = GamesPlayedTracker.GetGamesPlayed();
        // The n0 format adds group separators and no decimals, so 12345 shows as 12,345 in an
        // English culture.
        return numGamesPlayed.ToString("n0");
    }

    string GetTimePlayed() {
        int seconds = TimePlayedTracker.GetTimePlayed();
        TimeSpan t = TimeSpan.FromSeconds(seconds);

        // Each part has at least two digits; 90061 seconds gives 01:01:01:01.
        return string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}",
                t.Days,
                t.Hours, 
                t.Minutes, 
                t.Seconds);
    }
}
