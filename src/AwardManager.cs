using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The medals: every AwardType for every level (GameType) at every difficulty, each an
/// AwardDataComponent whose id is its index, ((level * 3) + difficulty) * 3 + type. Made on first use
/// and kept across scene loads; it lists the medals unlocked since the game started.
/// </summary>
public class AwardManager : MonoBehaviour
{
	static AwardManager _instance;

	List<AwardDataComponent> _awards = new List<AwardDataComponent>();
	List<int> _unlockedThisSession = new List<int>();

	public static AwardManager instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("AwardManager");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<AwardManager>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		foreach (GameType level in System.Enum.GetValues(typeof(GameType)))
			foreach (DifficultyMode.DMode mode in System.Enum.GetValues(typeof(DifficultyMode.DMode)))
				foreach (AwardType type in System.Enum.GetValues(typeof(AwardType)))
				{
					AwardDataComponent award = gameObject.AddComponent<AwardDataComponent>();
					award.awardID = _awards.Count;
					award.level = level;
					award.mode = mode;
					award.awardType = type;
					award.Load();
					_awards.Add(award);
				}
	}

	public AwardDataComponent GetAwardDataForID(int id)
	{
		return id >= 0 && id < _awards.Count ? _awards[id] : null;
	}

	public bool IsAwardUnlocked(int id)
	{
		AwardDataComponent award = GetAwardDataForID(id);
		return award != null && award.unlocked;
	}

	/// <summary>
	/// Unlocks a level's medal at a difficulty; one already unlocked stays as it is.
	/// </summary>
	public void UnlockAward(GameType level, DifficultyMode.DMode mode, AwardType type)
	{
		AwardDataComponent award = _awards.Find(a => a.level == level && a.mode == mode && a.awardType == type);
		if (award.unlocked)
		{
			return;
		}
		award.unlocked = true;
		award.viewed = false;
		award.Save();
		_unlockedThisSession.Add(award.awardID);
		Debug.Log("award unlocked: " + level + " " + mode + " " + type);
	}

	/// <summary>
	/// The medals unlocked since the game started and not yet viewed.
	/// </summary>
	public List<int> GetAwardsUnlockedThisSession()
	{
		return _unlockedThisSession.FindAll(id => !_awards[id].viewed);
	}

	public int GetTotalUnlockedAwards()
	{
		return _awards.FindAll(a => a.unlocked).Count;
	}

	public int GetTotalUnlockedAwards(GameType level)
	{
		return _awards.FindAll(a => a.unlocked && a.level == level).Count;
	}

	public int GetTotalAwards(GameType level)
	{
		return _awards.FindAll(a => a.level == level).Count;
	}

	/// <summary>
	/// Unlocks an achievement once (kept in the prefs, "|"-separated) and shows its toast.
	/// </summary>
	public void UnlockAchievement(string name)
	{
		string unlocked = PlayerPrefs.GetString("achievements", "");
		if (("|" + unlocked + "|").Contains("|" + name + "|"))
		{
			return;
		}
		PlayerPrefs.SetString("achievements", unlocked + "|" + name);
		Debug.Log("achievement unlocked: " + name);
		Messenger<string>.Invoke("ShowAchievementToast", name);
	}

	public void ResetAllAwards()
	{
		PlayerPrefs.SetString("achievements", "");
		foreach (AwardDataComponent award in _awards)
		{
			award.unlocked = false;
			award.viewed = false;
			award.Save();
		}
		_unlockedThisSession.Clear();
		Messenger.Invoke("ResetAllAchievements");
	}
}
