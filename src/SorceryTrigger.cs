/*
 * Counts comboLinkAdded messages, ignoring the link passed, and unlocks an achievement at
 * maxCount. Disabling afterwards unregisters the listener, so it unlocks once.
 */
using UnityEngine;

public class SorceryTrigger : MonoBehaviour
{
	int _count;
	public int maxCount = 50;

	void Start () 
    {
        _count = 0;
	}

  void OnEnable()
  {
    Messenger<ComboChainLink>.AddListener("comboLinkAdded", OnCombo);
  }

  void OnDisable()
  {
    Messenger<ComboChainLink>.RemoveListener("comboLinkAdded", OnCombo);
  }

  void OnCombo(ComboChainLink link)
  {
    _count++;
    if( _count >= maxCount )
    {
      AwardManager.instance.UnlockAchievement("Sorcery");
      enabled = false;
    }
  }

  void Update() 
  {
	}
}
