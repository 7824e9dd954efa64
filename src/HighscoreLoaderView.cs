/*
 * Shows the high score for the chosen game type at the difficulty picked on the level-select
 * button. The locally saved value is shown first, then the online leaderboard score when it loads.
 * It reloads on Start and on each LevelSelectDifficultyCycled message. It holds at most one
 * ScoreRetriever and cleans it up when it is replaced or on destroy.
 */
using UnityEngine;

public class HighscoreLoaderView : MonoBehaviour
{
    public GameType gameType;
    
    //controller for difficulty button
    public LevelSelectCycleDifficultyButton difficultyButton;
    public UILabel label;

    ScoreRetriever _retriever;

	// Use this for initialization
	void Start () 
    {
        OnDifficultyUpdate();
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    void OnEnable()
    {
        Messenger.AddListener("LevelSelectDifficultyCycled", OnDifficultyUpdate);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("LevelSelectDifficultyCycled", OnDifficultyUpdate);
    }

    void OnDestroy()
    {
        if(_retriever != null)
            _retriever.CleanUp();
    }

    void OnDifficultyUpdate()
    {
        DifficultyMode.DMode currentDifficulty = difficultyButton.GetCurrentDifficulty();
        GameLeaderboard leaderboard = SocialGamingManager.MapToLeaderboard(gameType, currentDifficulty);

        // The key is highscore followed by the leaderboard value's string form. Unity's GetInt
        // returns 0 when no key is stored, so the label shows 0 until the online score arrives.
        int score = PlayerPrefs.GetInt("highscore" + leaderboard);
        UpdateLabel(score);

        LoadOnlineScores();
    }

    void LoadOnlineScores()
    {
        // The retriever from an earlier difficulty is cleaned up before a new one is made.
        if(_retriever != null)
        {
            _retriever.CleanUp();
            _retriever = null;
        }


        DifficultyMode.DMode currentDifficulty = difficultyButton.GetCurrentDifficulty();
        GameLeaderboard gtLeaderboard = SocialGamingManager.MapToLeaderboard(gameType, currentDifficulty);
        _retriever = new ScoreRetriever(SocialGamingManager.GetLeaderboardID(gtLeaderboard), delegate(ScoreEntry entry)
                {
                    if(entry != null)
                    {
                        Debug.Log("score loaded for " + gtLeaderboard + " " + entry.formattedScore);
                        UpdateLabel(entry.score);
                    }
                    else
                    {
                        Debug.Log("null entry");
                    }
                });
        _retriever.LoadScores();
    }

    void UpdateLabel(long score)
    {
        Transform thisT = this.transform;
        //tween the scale down to 0 through the y axis, then
        // at the completion of the first animation, set the score and tween up
        GoTween t = Go.to(thisT, .2f, new GoTweenConfig().
                scale(new Vector3(1, 0.01f, 1)).
                setEaseType(GoEaseType.BackIn).
                onComplete(
                    delegate(AbstractGoTween ab)
                    {
                        // The text changes while the label is squashed to 0.01 height, which hides
                        // the switch. n0 adds group separators, so 1234567 shows as 1,234,567 in
                        // an English culture.
                        label.text = "Highscore: " + score.ToString("n0");
                        GoTween downT = Go.to(thisT, 0.2f, new GoTweenConfig().
                            scale(1).
                            setEaseType(GoEaseType.BackOut));

                    })
                );
    }
}
