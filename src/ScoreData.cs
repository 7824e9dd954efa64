/*
 * Holds the running score, combo multiplier, high score and play timer for one game session. Awake
 * resolves which leaderboard applies from the game mode and difficulty, and that leaderboard's
 * value forms the PlayerPrefs key for the stored high score. Score and combo changes arrive as
 * direct calls or through Messenger events registered in OnEnable; every change is broadcast back
 * out as formatted and integer messages. A loaded leaderboard can raise the high score above the
 * local one, and OnEndGame publishes and submits the final score.
 */
using UnityEngine;

public class ScoreData : MonoBehaviour 
{
    /// <summary>
    /// The base value is multiplied by currentCombo in AddToScore, so with a combo of 3 one dot
    /// adds 3 points.
    /// </summary>
    public static int DOT_BASE_VALUE = 1;
	
	public int currentCombo;
	public int score;
    public int highscore;    
    public GameLeaderboard leaderboardToSubmitTo;

    private bool initHighScore;
	[HideInInspector]
	public float elapsedTime;
	private float lastTime;
	private int damageIndex;

    private bool _stopTimer = false;
    /// <summary>
    /// Cleared only in Awake, so the new-highscore sound plays at most once per component lifetime,
    /// even if the high score is beaten repeatedly.
    /// </summary>
    private bool _triggeredHighscoreSound = false;
    private LeaderboardModel _model;

    public bool IsNewHighscore
    {
        get{return _triggeredHighscoreSound;}
    }

    public LeaderboardModel BoardModel
    {
        get{return _model;}
    }

    public GameType GameMode
    {
        get{return _model.gameTypeLeaderboard;}
    }

    private void Awake()
    {
        // Must run before the PlayerPrefs read below, because the key is "highscore" plus
        // leaderboardToSubmitTo converted to a string. Without this, the key would use whatever
        // value the field held before.
        SetupData();
        _triggeredHighscoreSound = false;
        initHighScore = false;
        highscore = PlayerPrefs.GetInt("highscore" + 
            leaderboardToSubmitTo);
        // OnLeaderboardLoaded compares incoming models with this reference and ignores any other
        // leaderboard.
        _model = gameObject.GetComponent<LeaderboardModel>();
    }

    private void SetupData()
    {
        GameObject gc = GameObject.FindGameObjectWithTag("GameController");
        GameFlowControl gameFlow = gc.GetComponent<GameFlowControl>();
        GameType gameMode = gameFlow.gameType;
        DifficultyMode.DMode difficulty = DifficultyMode.GetDifficulty();
        leaderboardToSubmitTo = SocialGamingManager.MapToLeaderboard(gameMode, difficulty);
    }

    // Use this for initialization
    void Start ()
	{		
		currentCombo = 1;
		elapsedTime = 0;
		// Seeds the real-time baseline so the first Update adds only the time since Start.
		lastTime = Time.realtimeSinceStartup;
        _stopTimer = false;
    }

    private void OnEnable()
    {
        Messenger<int>.AddListener("scoredata_addToScore", AddToScore);
        Messenger<int>.AddListener("scoredata_addCombo", AddToCombo);
        Messenger.AddListener("PlayerRevived", OnPlayerRevive);
        Messenger.AddListener("PlayerCrashedAndBurned", OnCrashNBurn);
        Messenger<LeaderboardModel>.AddListener("onFinishedLoadingLeaderboard", OnLeaderboardLoaded);
    }

    private void OnDisable()
    {
        Messenger<int>.RemoveListener("scoredata_addToScore", AddToScore);
        Messenger<int>.RemoveListener("scoredata_addCombo", AddToCombo);
        Messenger.RemoveListener("PlayerRevived", OnPlayerRevive);
        Messenger.RemoveListener("PlayerCrashedAndBurned", OnCrashNBurn);
        Messenger<LeaderboardModel>.RemoveListener("onFinishedLoadingLeaderboard", OnLeaderboardLoaded);
    }

    private void OnCrashNBurn()
    {
        _stopTimer = true;
    }

    private void OnPlayerRevive()
    {
        _stopTimer = false;
    }

    public void OnEndGame()
    {
        Messenger<int>.Invoke("scoredata_finalscore", score);
        SocialGamingManager.SubmitScore(leaderboardToSubmitTo, score);
    }
	
	public void AddToScore(int baseValue)
	{       
		// The combo multiplies each award. For example, a baseValue of 1 with a combo of 4 adds 4
		// points.
		int addition = baseValue * currentCombo;
		score += addition;
        CheckForHighscore();
        Messenger<string>.Invoke("currentScore", commaNumber(score));
        Messenger<int>.Invoke("currentScore_int", score); 

        // Checked on every scoring call once the score reaches 150, so the unlock call is repeated
        // after that.
        if(score >= 150)
        {
            GauntletAwardListener.UnlockPointoniumAward();
        }
    }
    /// <summary>
    /// Use for special bonuses likes s, m, l bonuses
    /// the bonus points gets added the score directly
    /// and does not increment combo
    /// </summary>
    /// <param name="bonus"></param>
    public void AddBonusToScore(int bonus)
    {
        score += bonus;
        CheckForHighscore();
        Messenger<string>.Invoke("currentScore", commaNumber(score));
        Messenger<int>.Invoke("currentScore_int", score);
    }
    private void CheckForHighscore()
    {
        if(score > highscore)
        {
            highscore = score;
            // Written every time the score exceeds the stored best, so the saved value tracks the
            // live score during a record run.
            PlayerPrefs.SetInt("highscore" +
                leaderboardToSubmitTo,highscore);
            Messenger<string>.Invoke("highscore",commaNumber(highscore));
            if(_triggeredHighscoreSound == false)
            {
                Fabric.EventManager.Instance.PostEvent("ui/new_highscore", 
                    base.gameObject);
                _triggeredHighscoreSound = true;
            }                
        }
    }
	
	public void AddToCombo(int comboValue)
	{
		currentCombo += comboValue;
		Messenger<string>.Invoke("currentCombo",commaNumber(currentCombo));
	}
	
	public void MultiplyCombo(int factor)
	{
		currentCombo *= factor;
		Messenger<string>.Invoke("currentCombo",commaNumber(currentCombo));
	}
	
	// Update is called once per frame
	void Update () 
	{
        // The stored high score is broadcast on the first Update rather than in Awake, so
        // listeners that subscribe during their own Start still receive it.
        if(!initHighScore)
        {
            initHighScore = true;
            Messenger<string>.Invoke("highscore", commaNumber(highscore));
        }
		//update timer		
		if(!PauseManager.instance.isPaused && !_stopTimer)
		{		
			elapsedTime += Time.realtimeSinceStartup - lastTime;		
		}
		// The baseline moves every frame, including paused or stopped ones, so time spent paused
		// is dropped rather than added later in one jump.
		lastTime = Time.realtimeSinceStartup;
	}
	
	public string commaNumber(int number)
	{
		// "n0" gives group separators and no decimals, following the current culture; in en-US,
		// 1234567 becomes "1,234,567".
		return number.ToString("n0");
	}

    private void OnLeaderboardLoaded(LeaderboardModel model)
    {
        if(model == _model)
        {
            ScoreEntry localEntry = model.GetLocalPlayerHighscore();
            // A remote score wins only when it is higher. Otherwise the high score is re-read from
            // PlayerPrefs, which discards any higher value held only in memory that was never
            // saved.
            if(localEntry != null && localEntry.score > highscore)
            {
                highscore = (int)localEntry.score;
                Messenger<string>.Invoke("highscore", commaNumber(highscore));
                Messenger<string>.Invoke("setHighScoreName", localEntry.displayName);
            }
            else
            {
                highscore = PlayerPrefs.GetInt("highscore" +
                    leaderboardToSubmitTo);
                Messenger<string>.Invoke("highscore", commaNumber(highscore));
            }
        }
    }
}
