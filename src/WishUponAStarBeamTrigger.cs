/*
 * Counts Starbeamkill messages and unlocks an achievement at maxKills. It then disables itself, so
 * the listener is removed and the achievement unlocks once.
 */
using UnityEngine;

public class WishUponAStarBeamTrigger : MonoBehaviour
{
	int _kills;
	public int maxKills = 10;

	void Start ()
	{
		_kills = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

  void OnEnable()
  {
    Messenger.AddListener("Starbeamkill", OnStarbeamKill);
  }

  void OnDisable()
  {
    Messenger.RemoveListener("Starbeamkill", OnStarbeamKill);
  }
  
  void OnStarbeamKill()
  {
    _kills++;
    if( _kills >= maxKills )
    {
      AwardManager.instance.UnlockAchievement("Wish Upon A Star Beam");
      enabled = false;
    }
  }
}
