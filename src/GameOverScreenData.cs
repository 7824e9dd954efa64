using UnityEngine;

public class GameOverScreenData : MonoBehaviour {

    public UILabel scoreLabel;
    public LeaderboardModel model;

	// Use this for initialization
	void Start () {
        // Start runs once, so the ad, review request and view event are not repeated when the
        // screen is re-enabled (the delayed add hides the new screen, then shows it again).
        SYVEVOAds.ShowInGame();
        SocialGamingManager.logEvent("view_gameOver", false);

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
        }
    }
}
