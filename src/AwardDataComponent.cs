using UnityEngine;

/// <summary>
/// One medal: a level's award of one type at one difficulty. Unlocked and viewed are kept in the prefs;
/// a medal unlocked and not yet viewed is new.
/// </summary>
public class AwardDataComponent : MonoBehaviour
{
	public int awardID;
	public GameType level;
	public DifficultyMode.DMode mode;
	public AwardType awardType;
	public bool unlocked;
	public bool viewed;

	string Key { get { return "award_" + awardID; } }

	public void Load()
	{
		int state = PlayerPrefs.GetInt(Key, 0);
		unlocked = state > 0;
		viewed = state > 1;
	}

	public void Save()
	{
		PlayerPrefs.SetInt(Key, unlocked ? (viewed ? 2 : 1) : 0);
	}

	public void MarkAsViewed()
	{
		viewed = true;
		Save();
	}
}
