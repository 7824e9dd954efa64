using UnityEngine;

public class ThreesCompanyTrigger : MonoBehaviour
{
	int _count;
    /// <summary>
    /// Score a game must reach to extend the streak.
    /// </summary>
    public int pointThreshold = 500000;
    /// <summary>
    /// The streak is stored in PlayerPrefs under this key, so it persists between sessions.
    /// </summary>
    public static string _prefKey = "ThreesCompanyKey";

	void Start () 
	{
		_count = PlayerPrefs.GetInt(_prefKey, 0);
	}

	void OnEnable()
	{
		Messenger<int>.AddListener("scoredata_finalscore", OnEndGame);
		Messenger<int>.AddListener("currentScore_int", OnScoreUpdate);
	}

	void OnDisable()
	{
		Messenger<int>.RemoveListener("scoredata_finalscore", OnEndGame);
		Messenger<int>.RemoveListener("currentScore_int", OnScoreUpdate);
	}

    void OnScoreUpdate(int currentScore)
    {
        // Counts once per game: disabling stops further score updates and the end-game check from
        // counting again.
        if( currentScore >= pointThreshold && enabled )
        {
            _count++;
            Commit();
            enabled = false;
        }
    }

	/// <summary>
	/// Only reached if the threshold was not crossed mid-game; a final score below it resets the
	/// streak to zero.
	/// </summary>
	void OnEndGame(int finalScore)
	{
        // If we've already counted, stop looking
        if( !enabled )
        {
            return;
        }

        // If we haven't scored the required points, reset counter
        if( finalScore < pointThreshold )
        {
            _count = 0;
        }
        // Otherwise, increment the counter and save it
        else
        {
            _count++;
        }

        Commit();
        // Prevents a second commit for the same game.
        enabled = false;
	}

	void Commit()
	{
		PlayerPrefs.SetInt(_prefKey, _count);
		// Three games in a row at the threshold.
		if( _count >= 3 )
		{
			AwardManager.instance.UnlockAchievement("Three's Company");
		}
	}

  void Update()
  {
  }
}
