/*
 * Unlocks an achievement once a running or final score reaches thresholdScore while _stillValid
 * holds. Spawn and collect messages keep _pickUps as the pick-ups not yet collected. The first
 * time the list holds three, they are recorded as _initialThree. Each later time it holds three,
 * at least two of them must be recorded ones.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WeaponOfChoiceTrigger : MonoBehaviour
{
	List<GameObject> _pickUps;
  List<GameObject> _initialThree;
	public int thresholdScore = 50000;
  bool _stillValid;

  void Start()
  {
    _stillValid = true;
  }

  void OnEnable()
  {
    // The lists are recreated on each enable, so a re-enable forgets the recorded three.
    _pickUps = new List<GameObject>();
    _initialThree = new List<GameObject>();
    Messenger<GameObject>.AddListener("pickUp_created", OnPickUpSpawned);
    Messenger<GameObject>.AddListener("pickUp_collected", OnPickUpCollected);
    Messenger<int>.AddListener("scoredata_finalscore", OnScoreUpdate);
    Messenger<int>.AddListener("currentScore_int", OnScoreUpdate);
  }

  void OnDisable()
  {
    Messenger<GameObject>.RemoveListener("pickUp_created", OnPickUpSpawned);
    Messenger<GameObject>.RemoveListener("pickUp_collected", OnPickUpCollected);
    Messenger<int>.RemoveListener("scoredata_finalscore", OnScoreUpdate);
    Messenger<int>.RemoveListener("currentScore_int", OnScoreUpdate);
  }

	void OnPickUpSpawned(GameObject obj)
	{
		_pickUps.Add(obj);
    if( _pickUps.Count == 3 && _initialThree.Count == 0 )
    {
      _initialThree.AddRange(_pickUps);
    }

    if( _pickUps.Count == 3 )
    {
      bool valid = _stillValid;
      _stillValid = ValidatePickUps();
  		// Only a change from valid to invalid disables the component, which drops the score
  		// listeners.
  		if( valid && !_stillValid )
      {
        // The initial weapons were given up: this round can no longer earn it.
        enabled = false;
      }
    }
	}

  void OnPickUpCollected(GameObject obj)
  {
    _pickUps.Remove(obj);
  }

	void OnScoreUpdate(int currentScore)
	{
    if( _stillValid && currentScore >= thresholdScore )
    {
      AwardManager.instance.UnlockAchievement("Weapon Of Choice");
      enabled = false;
    }
	}

  bool ValidatePickUps()
  {
    int count = 0;
    foreach( GameObject o in _pickUps )
    {
      if( _initialThree.Contains(o) )
      {
        count++;
      }
    }

    // For example, if A, B and C were recorded, a current list of A, B and D gives a count of 2
    // and stays valid.
    if( count >= 2 )
    {
      return true;
    }

    return false;
  }

  void Update()
  {
  }
}
