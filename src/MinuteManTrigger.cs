/*
 * Unlocks an achievement after 60 seconds of TimeManager time, but only if Start found a
 * scoreKeeper-tagged object with ScoreData and the game is not over.
 */
using UnityEngine;

public class MinuteManTrigger : MonoBehaviour
{
  ScoreData _scoreKeeper;
  float _timeElapsed;

  void Start()
  {
    GameObject key = GameObject.FindGameObjectWithTag("scoreKeeper");
    if( key != null )
    {
      _scoreKeeper = key.GetComponent<ScoreData>();
    }
  }

  void Update()
  {
    _timeElapsed += TimeManager.deltaTime;
    // A full minute of a round that is still on.
    if( _timeElapsed >= 60f && _scoreKeeper != null && !GameFlowControl.IsGameOver )
    {
      AwardManager.instance.UnlockAchievement("Minute Man");
      enabled = false;
    }
  }
}
