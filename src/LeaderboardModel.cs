/*
 * Loads one leaderboard's score entries and announces completion with the
 * onFinishedLoadingLeaderboard message, passing itself so listeners can tell models apart. Awake
 * takes the game type and difficulty from the GameController-tagged object when one exists. Start
 * then either fills five mock entries through a deferred Invoke in the macOS editor, or asks the
 * SocialGamingManager for a score retriever. The retriever's callback replaces the entry list and
 * releases the retriever, and OnDisable releases one still pending. Callers then query the list
 * for the local player and the entry ranked just above them.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Abstraction that retrieves gamecenter scores and hands them off to the 
/// leaderboard view.
/// </summary>
public class LeaderboardModel : MonoBehaviour
{
    public GameType gameTypeLeaderboard;
    public DifficultyMode.DMode mode = DifficultyMode.DMode.Normal;

    public bool isOldSchool;

    public bool isLoaded = false;

    private List<ScoreEntry> _entries;
    private ScoreRetriever _retriever;

    void Awake() {
        SetupData();
    }
   
    void Start() {
        _retriever = null;
        isLoaded = false;

        _entries = new List<ScoreEntry>();

        if (Application.platform == RuntimePlatform.OSXEditor) {
            // Invoke with zero delay runs the mock load later instead of inside Start.
            Invoke("_LoadMockData", 0);
        }
        else {
            LoadGameCenterData();
        }
    }

    void OnEnable() {
    }

    void OnDisable() {

        if (_retriever != null) {
            _retriever.scoresLoaded -= OnGCScoresLoaded;
            _retriever.CleanUp();
            _retriever = null;
        }
    }

    void SetupData() {
        GameObject gameController = GameObject.FindGameObjectWithTag("GameController");
        
        // Without a GameController object, the inspector values of gameTypeLeaderboard and mode
        // are kept.
        if (gameController == null) {
            return;
        }

        GameFlowControl ctrl = gameController.GetComponent<GameFlowControl>();

        GameType type = ctrl.gameType;
        mode = DifficultyMode.GetDifficulty();
       
        gameTypeLeaderboard = type;
    }

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Clears the existing list, so Start must already have created _entries.
    /// </summary>
    public void ReloadData() {
        isLoaded = false;
        _entries.Clear();

        if (Application.platform == RuntimePlatform.OSXEditor) {
            Invoke("_LoadMockData", 0);
        }
        else {
            LoadGameCenterData();
        }
    }

    /// <summary>
    /// If no socialGamingManager-tagged object with the component exists, nothing is requested:
    /// isLoaded stays false and no message is sent.
    /// </summary>
    private void LoadGameCenterData() {
        GameObject go = GameObject.FindGameObjectWithTag("socialGamingManager");
        if (go != null) {
            SocialGamingManager sgm = go.GetComponent<SocialGamingManager>();
            if (sgm) {
                // A load still pending is dropped, so its answer can't end this one.
                if (_retriever != null) {
                    _retriever.scoresLoaded -= OnGCScoresLoaded;
                    _retriever.CleanUp();
                }
                _retriever = sgm.RetrieveLeaderboard(GetLeaderboardID(gameTypeLeaderboard, mode));
                _retriever.scoresLoaded += OnGCScoresLoaded;
                _retriever.LoadScores();
            }
        }
    }

    private string GetLeaderboardID(GameType gt, DifficultyMode.DMode mode)
    {
        return SocialGamingManager.GetLeaderboardID(SocialGamingManager.MapToLeaderboard(gt, mode));
    }

    private void _LoadMockData() {
		if (gameTypeLeaderboard == GameType.Lockdown) {
            // Both mock branches add five entries in the listed order and mark the second one as
            // the local player.
            int[] scores = new int[5] { 1, 2, 15, 32, 32};
            string[] names = new string[5] { "TequilaFox", "Vectorix",
                "LastManIn", "NachoDuke", "Quietwave" };

            for (int i = 0; i < 5; ++i) {
                ScoreEntry entry = new ScoreEntry(names[i], scores[i], 
                    string.Empty, false, 1, SocialGamingManager.LEADERBOARD_EASY_LOCKDOWN);
                _entries.Add(entry);
            }

            _entries[1].isLocalPlayer = true;
            
        }
        else {
            int[] scores = new int[5] { 1, 2, 15, 32, 32};
            string[] names = new string[5] { "GreySerpent77", "Vectorix",
                "ChaiRunner", "Kplmor", "blip" };
            
            for (int i = 0; i < 5; ++i) {
                ScoreEntry entry = new ScoreEntry(names[i], scores[i], 
                    string.Empty, false, 1, SocialGamingManager.LEADERBOARD_EASY_LOCKDOWN);
                _entries.Add(entry);
            }
            
            _entries[1].isLocalPlayer = true;
        }

        Messenger<LeaderboardModel>.Invoke("onFinishedLoadingLeaderboard", this);
        isLoaded = true;
    }

    /// <summary>
    /// The retriever's list is used as given, without re-sorting. The retriever is then released
    /// and nulled, so OnDisable has nothing left to clean up.
    /// </summary>
    private void OnGCScoresLoaded(List<ScoreEntry> entries) {
        _entries = entries;

        isLoaded = true;

        Messenger<LeaderboardModel>.Invoke("onFinishedLoadingLeaderboard", this);
        _retriever.scoresLoaded -= OnGCScoresLoaded;
        _retriever.CleanUp();
        _retriever = null;
    }

    /// <summary>
    /// Returns the live list, so ResortEntries and the Clear in ReloadData affect whoever holds it.
    /// </summary>
    public List<ScoreEntry> GetInGameLeaderboardList() {
        return _entries;
    }

    /// <summary>
    /// Returns the entry one place before the local player, which after ResortEntries is the next
    /// higher score. For example, with the local player at index 2, index 1 comes back. A local
    /// player in first place gets their own entry, and with no local player the result is null.
    /// </summary>
    public ScoreEntry GetNextHighestScoreToLocalPlayer() {

        //first we find the local player
        ScoreEntry ourScore = _entries.Find(x => x.isLocalPlayer == true);

        //next we need to return the index before ours
        if (ourScore != null) {

            int targetIndex = _entries.IndexOf(ourScore) - 1;

            if (_entries.Count > 0) {

                if (targetIndex >= 0) {
                    return _entries[targetIndex];
                }
                else {
                    return _entries[0];
                }
            }
            else {
                return null;
            }
        }
        else {
            return null;
        }
    }
    
    public ScoreEntry GetLocalPlayerHighscore()
    {
        ScoreEntry ourScore = _entries.Find(x => x.isLocalPlayer);
        
        if (ourScore != null) {
            return ourScore;
        }
        else {
            return null;
        }
    }

    /// <summary>
    /// Overwrites the local player's score with currentLocalHighscore, re-sorts, then picks the
    /// entry above. For example, with scores 100, 80 and 60, raising the local 60 to 90 gives 100,
    /// 90, 80, and the 100 entry is returned.
    /// </summary>
    public ScoreEntry GetNextHighestScoreToLocalPlayer(int currentLocalHighscore) {

        ScoreEntry ourScore = _entries.Find(x => x.isLocalPlayer == true);

        if (ourScore != null) {
            ourScore.score = currentLocalHighscore;
            ResortEntries();

            int targetIndex = _entries.IndexOf(ourScore) - 1;
            
            if (_entries.Count > 0) {
                
                if (targetIndex >= 0) {
                    return _entries[targetIndex];
                }
                else {
                    return _entries[0];
                }
            }
            else {
                return null;
            }
        }
        else {
            return null;
        }
    }

    /// <summary>
    /// Sorts ascending and then reverses, which leaves the highest score first.
    /// </summary>
    private void ResortEntries() {
        _entries.Sort((x, y) => x.score.CompareTo(y.score));
        _entries.Reverse();
    }
    
    public ScoreEntry GetLocalPlayerScoreEntry() {
        foreach (ScoreEntry entry in _entries) {
            if (entry.isLocalPlayer) {
                return entry;
            }
        }

        return null;
    }
}
