/// <summary>
/// Data class to hold score information for each entry in a leaderboard collection.
/// </summary>
public class ScoreEntry
{
    #region === PUBLIC MEMBERS ===============================================

    /// <summary>
    /// Get the formatted score value as a nicely comma separated number string.
    /// </summary>
    /// <value>The formatted score.</value>
    public string formattedScore
    {
        // Format "n0" groups thousands with the current culture's separator and shows no decimals,
        // e.g. 1234567 becomes "1,234,567" under an English culture.
        get { return score.ToString("n0"); }
    }

    /// <summary>
    /// Raw long value of the reported score.
    /// </summary>
    public long score;

    /// <summary>
    /// Rank of the score that was reported by the server.
    /// </summary>
    public int rank;

    /// <summary>
    /// Name, usually used as the person's "display name" field
    /// </summary>
    public string displayName;

    /// <summary>
    /// Unique string ID of the player
    /// </summary>
    public string playerID;

    public bool isLocalPlayer;
    public string leaderboardID;
    public bool isFriend;

    #endregion

    #region === CONSTRUCTOR ==================================================

    /// <summary>
    /// isLocalPlayer is always false after construction; callers must set it for the local player's
    /// entry.
    /// </summary>
    public ScoreEntry(string displayName, long score, string playerID, bool friend, int scoreRank, string boardID)
    {
        this.score = score;
        this.displayName = displayName;
        this.playerID = playerID;
        this.isLocalPlayer = false;
        this.leaderboardID = boardID;
        this.isFriend = friend;
        // Rank is stored exactly as supplied by the caller.
        this.rank = scoreRank;
    }

    #endregion
}
