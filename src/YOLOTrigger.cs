/*
 * Unlocks an achievement once elapsedTime, summed from the base class's realTimeDelta on unpaused
 * frames, reaches disableTime. A PlayerRevived or PlayerCrashedAndBurned message disables the
 * component and zeroes the timer, which blocks the unlock until the component is enabled again.
 */
using UnityEngine;

public class YOLOTrigger : IgnoreTimeScale
{
  public float disableTime = 120f;
  float elapsedTime;

  void Start()
  {
    elapsedTime = 0f;
  }

  protected override void OnEnable()
  {
    base.OnEnable();
    Messenger.AddListener("PlayerRevived", OnPlayerRevive);
    Messenger.AddListener("PlayerCrashedAndBurned", OnCrashNBurn);
  }

  void OnDisable()
  {
    Messenger.RemoveListener("PlayerRevived", OnPlayerRevive);
    Messenger.RemoveListener("PlayerCrashedAndBurned", OnCrashNBurn);
  }

  void OnCrashNBurn()
  {
    enabled = false;
    elapsedTime = 0f;
  }

  void OnPlayerRevive()
  {
    enabled = false;
    elapsedTime = 0f;
  }

  void Update()
  {
    UpdateRealTimeDelta();
    // Paused frames still refresh realTimeDelta but add nothing to elapsedTime.
    if( !PauseManager.instance.isPaused )
    {
      elapsedTime += realTimeDelta;

      if( elapsedTime >= disableTime )
      {        
        // Lived through disableTime without a crash.
        AwardManager.instance.UnlockAchievement("YOLO");
        enabled = false;
      }
    }
  }

  void OnApplicationPause(bool paused)
  {
    if( !paused )
    {
      UpdateRealTimeDelta();
    }
  }
}
