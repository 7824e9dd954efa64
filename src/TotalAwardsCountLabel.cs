/*
 * Shows the unlocked and total award counts for gameType, such as "3/10", and refreshes them
 * whenever all achievements are reset.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class TotalAwardsCountLabel : MonoBehaviour
{
	public GameType gameType;	
	
	void Awake()
	{	
		// Registered in Awake and removed in OnDestroy, so a reset still updates the label while
		// the component is disabled.
		Messenger.AddListener("ResetAllAchievements", OnReset);
	}
	
	// Use this for initialization
	void Start ()
	{
		SetLabel();
	}

	void SetLabel()
	{
		UILabel label = GetComponent<UILabel>();
		label.text = AwardManager.instance.GetTotalUnlockedAwards(gameType) + "/" + AwardManager.instance.GetTotalAwards(gameType);
	}
	
	void OnDestroy()
	{
		Messenger.RemoveListener("ResetAllAchievements", OnReset);
	}
	
	void OnReset()
	{
		SetLabel();
	}
}
