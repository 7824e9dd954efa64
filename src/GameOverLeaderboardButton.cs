/*
 * Opens the leaderboard named by the tagged score keeper's ScoreData.
 */
using UnityEngine;

public class GameOverLeaderboardButton : MonoBehaviour
{
	void OnClick()
	{
		GameObject ourScoreKeeper = GameObject.FindGameObjectWithTag("scoreKeeper");
		// Without a tagged score keeper, nothing opens.
		if(ourScoreKeeper != null)
		{
			ScoreData data = ourScoreKeeper.GetComponent<ScoreData>();
			
			SocialGamingManager.ShowLeaderboards(data.leaderboardToSubmitTo);
		}
	}
}
