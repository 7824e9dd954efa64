/*
 * Counts hitGoalTrigger messages and unlocks an achievement when the count reaches maxHits. It
 * then disables itself, which also removes the listener.
 */
using UnityEngine;

public class ShootForTheStarsTrigger : MonoBehaviour
{
	int _wallHits;
	public int maxHits = 10;

	void Start ()
	{
		_wallHits = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

  void OnEnable()
  {
    Messenger<int, int, Vector3>.AddListener("hitGoalTrigger", OnHitGoal);
  }

  void OnDisable()
  {
    Messenger<int, int, Vector3>.RemoveListener("hitGoalTrigger", OnHitGoal);
  }
  
  /// <summary>
  /// The message arguments are ignored, so every hit counts once.
  /// </summary>
  void OnHitGoal(int newAmount, int maxAmount, Vector3 wallPos)
  {
    _wallHits++;
    if( _wallHits >= maxHits )
    {
      AwardManager.instance.UnlockAchievement("Shoot For The Stars");
      enabled = false;
    }
  }
}
