using UnityEngine;

public class HotPotatoTrigger : MonoBehaviour
{
	float _timeSinceLastHit;

	void Start () 
    {
        // Grows every frame and only a brimstone hit resets it to zero.
        _timeSinceLastHit = 0f;
	}

	void Update() 
    {
		// Uses TimeManager.deltaTime rather than Time.deltaTime.
		_timeSinceLastHit += TimeManager.deltaTime;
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
