/*
 * Unlocks the Live And Let Live achievement once the player goes more than stillTime seconds
 * without scoring while no boss is on screen. Score additions and crashes reset the timer through
 * Messenger events, and Update adds time only while BossSpawnHandler.BOSS_COUNT is zero.
 */
using UnityEngine;

public class LiveAndLetLiveTrigger : MonoBehaviour {
    public int stillTime = 30;
    public int thresholdCheck = 1;

    private float _timeElapsed = 0.0f;
    private float _nextCheckTime = 0.0f;
    private void Start()
    {
        _timeElapsed = 0.0f;
        _nextCheckTime = 0.0f;
    }

    void OnEnable()
    {
        Messenger<int>.AddListener("scoredata_addToScore", OnDotKill);
        Messenger.AddListener("PlayerCrashedAndBurned", OnPlayerCrashingOrDying);
    }

    void OnDisable()
    {
        Messenger<int>.RemoveListener("scoredata_addToScore", OnDotKill);
        Messenger.RemoveListener("PlayerCrashedAndBurned", OnPlayerCrashingOrDying);
    }

    void OnPlayerCrashingOrDying()
    {
        _timeElapsed = 0.0f;
        _nextCheckTime = 0.0f;
    }

    void OnDotKill(int dotBasevalue)
    {
        // The scored value is ignored, so any score event restarts the wait.
        _timeElapsed = 0.0f;
        _nextCheckTime = 0.0f;
    }

    void Update()
    {
        //if there are no bosses on screen
        if (BossSpawnHandler.BOSS_COUNT == 0)
        {
            // Time with a boss present is not counted, but it does not reset the timer either: 20
            // s, then a boss, then just over 10 s more still passes 30.
            _timeElapsed += Time.deltaTime;

            if (_timeElapsed > _nextCheckTime)
            {
                _nextCheckTime = _timeElapsed + thresholdCheck;
            }

            if (_timeElapsed > stillTime)
            {
                // Past stillTime (30 seconds by default) of play the achievement unlocks and the
                // trigger switches itself off, which also removes its listeners.
                if (!GameFlowControl.IsGameOver) AwardManager.instance.UnlockAchievement("Live And Let Live");
                enabled = false;
            }
        }
    }
}
