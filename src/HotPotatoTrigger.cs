/*
 * Counts TimeManager time since the last playerHitBrimstone message and unlocks an achievement
 * once that time exceeds maxTime; each message resets the count to zero.
 */
using UnityEngine;

public class HotPotatoTrigger : MonoBehaviour
{
	float _timeSinceLastHit;
	// Seconds without touching the brimstone that unlock the achievement.
	public float maxTime = 30f;

	void Start () 
    {
        _timeSinceLastHit = 0f;
	}

	void Update() 
    {
		_timeSinceLastHit += TimeManager.deltaTime;
		if(_timeSinceLastHit > maxTime) {
			AwardManager.instance.UnlockAchievement("Hot Potato");
			// Disabling stops Update and, through OnDisable, removes the listener, so the unlock
			// happens only once.
			enabled = false;
		}
	}

  void OnEnable()
  {
    Messenger<GameObject>.AddListener("playerHitBrimstone", PlayerHitBall);
  }

  void OnDisable()
  {
    Messenger<GameObject>.RemoveListener("playerHitBrimstone", PlayerHitBall);
  }

  void PlayerHitBall(GameObject ball)
  {
    _timeSinceLastHit = 0f;
  }
}
