using UnityEngine;

public class GameOverScreenData : MonoBehaviour {

    public UILabel scoreLabel;
    public LeaderboardModel model;

	// Use this for initialization
	void Start () {
        // Start runs once, so the ad and review request are not repeated when the screen is
        // re-enabled.
        SYVEVOAds.ShowInGame();

        if (ReviewRequestPlugin.ShouldAskForReview())
        {
            ReviewRequestPlugin.AskForReview();
        }
	}

    void OnEnable()
    {
        // Refilled on every enable. With no "scoreKeeper" object, the label and leaderboard keep
        // their previous values.
        GameObject scoreKeeper = GameObject.FindGameObjectWithTag("scoreKeeper");
        if (scoreKeeper != null)
        {
            ScoreData data = scoreKeeper.GetComponent<ScoreData>();
            scoreLabel.text = data.commaNumber(data.score);
            model.gameTypeLeaderboard = data.BoardModel.gameTypeLeaderboard;
			SocialGamingManager.logEvent("view_gameOver", false);
        }
    }
}
