using UnityEngine;

/// <summary>
/// The player's ship: steered by tilting the device, read through the calibration axis of the
/// chosen holding position, scaled by the tilt sensitivity and ignored inside the dead zone. It
/// stays inside the world boundary. A crash costs a life; with lives left and revival enabled the
/// crashed player is steered toward the revival target and comes back on its bullseye, or where
/// it is after reviveDelay, else the game ends after endGameDelay.
/// </summary>
public class PlayerControl : MonoBehaviour
{
	public float playerSpeed = 5.0f;
	public float playerRadius = 0.25f;
	public int totalLives = 1;
	public float tiltDeadZone = 0.05f;
	// Tilt is multiplied by a factor between these, picked by the sensitivity setting (0 to 1).
	public float slowTiltFactor = 4.0f;
	public float hyperTiltFactor = 12.0f;
	public float reviveDelay = 2.0f;
	public float reviveInvincibleTime = 2.0f;
	public float endGameDelay = 1.0f;
	// Where the level has one: shown while the crashed player is steered to it; the revive comes on
	// its bullseye or after reviveDelay; the ring it is in then pays its bonus.
	public RevivalTarget revivalTarget;

	[HideInInspector]
	public bool waitingOnCountDown;
	[HideInInspector]
	public bool revivalEnabled = true;
	[HideInInspector]
	public Vector3 lastHeading = Vector3.right;

	bool _alive = true;
	bool _reviving;
	bool _isInDeadZone = true;
	float _invincibleTimeLeft;
	int _livesLeft;
	Quaternion _axis;
	WorldBoundary _boundary;

	// Gravity as the device reads it in each holding position, with x and y swapped for landscape.
	static readonly Vector3 REGULAR_AXIS = new Vector3(0.0f, 0.7071068f, 0.7071068f);
	static readonly Vector3 TOPDOWN_AXIS = new Vector3(0.0f, 0.0f, 1.0f);

	public bool isInDeadZone
	{
		get { return _isInDeadZone; }
	}

	public static Vector3 GetCalibrationAxis()
	{
		switch (PlayerPrefs.GetString("positionPreference", "regular"))
		{
			case "topdown":
				return TOPDOWN_AXIS;
			case "custom":
				return new Vector3(PlayerPrefs.GetFloat("customX", REGULAR_AXIS.x), PlayerPrefs.GetFloat("customY", REGULAR_AXIS.y), PlayerPrefs.GetFloat("customZ", REGULAR_AXIS.z));
			default:
				return REGULAR_AXIS;
		}
	}

	public static bool InTiltDeadZone(Vector3 tilt, float deadZone)
	{
		return tilt.x * tilt.x + tilt.y * tilt.y < deadZone * deadZone;
	}

	void Awake()
	{
		TiltSensitivitySetting.LoadSetting();
	}

	void Start()
	{
		// Lives come from the difficulty in levels set up for it.
		GameObject gc = GameObject.FindGameObjectWithTag("GameController");
		if (gc != null && gc.GetComponent<DifficultyModeSetup>() != null)
		{
			totalLives = DifficultyModeSetup.GetMaxLivesForDifficulty();
		}
		_livesLeft = totalLives;

		_axis = CalibrationRotation();

		GameObject bounds = GameObject.FindGameObjectWithTag("worldBounds");
		if (bounds != null)
		{
			_boundary = bounds.GetComponent<WorldBoundary>();
		}
	}

	public bool IsAlive()
	{
		return _alive;
	}

	public bool IsKillable()
	{
		return _alive && !waitingOnCountDown && _invincibleTimeLeft <= 0.0f;
	}

	public void MakeInvincible(float seconds)
	{
		_invincibleTimeLeft = Mathf.Max(_invincibleTimeLeft, seconds);
	}

	void Update()
	{
		_invincibleTimeLeft -= TimeManager.deltaTime;

		if ((!_alive && !_reviving) || waitingOnCountDown || TimeManager.isPaused)
		{
			return;
		}
		if (_reviving && (revivalTarget.HitBullseye(gameObject) || revivalTarget.Hit30PercentBullseye(gameObject)))
		{
			CancelInvoke("Revive");
			Revive();
		}

		Vector3 velocity = TiltVelocity(_axis, tiltDeadZone, slowTiltFactor, hyperTiltFactor);
		_isInDeadZone = velocity == Vector3.zero;
		if (_isInDeadZone)
		{
			return;
		}
		// The heading keeps the tilt's strength: the costume and the spring read its size.
		lastHeading = velocity;
		if (velocity.magnitude > playerSpeed)
		{
			velocity = velocity.normalized * playerSpeed;
		}

		Vector3 position = transform.position + velocity * TimeManager.deltaTime;
		if (_boundary != null)
		{
			position.x = Mathf.Clamp(position.x, _boundary.Left + playerRadius, _boundary.Right - playerRadius);
			position.y = Mathf.Clamp(position.y, _boundary.Bottom + playerRadius, _boundary.Top - playerRadius);
		}
		transform.position = position;
	}

	// The same rotation the reticles build from the calibration axis.
	public static Quaternion CalibrationRotation()
	{
		Vector3 axis = GetCalibrationAxis();
		return new Quaternion(-axis.x, -axis.y, -axis.z, 0) * new Quaternion(0, 0, -1, 0);
	}

	// The accelerometer reading turned into a velocity on the screen's plane, as the reticles read it,
	// scaled by the sensitivity setting; zero inside the dead zone.
	public static Vector3 TiltVelocity(Quaternion axis, float deadZone, float slowTiltFactor, float hyperTiltFactor)
	{
		Vector3 accel = Input.acceleration;
		Quaternion accelQ = new Quaternion(-accel.y, accel.x, accel.z, 0) * axis;
		Vector3 tilt = new Vector3(-accelQ.y, accelQ.x, 0);
		if (InTiltDeadZone(tilt, deadZone))
		{
			return Vector3.zero;
		}
		float factor = Mathf.Lerp(slowTiltFactor, hyperTiltFactor, TiltSensitivitySetting.GetTiltSetting());
		return new Vector3(tilt.x * TiltSensitivitySetting.xAdjust, tilt.y * TiltSensitivitySetting.yAdjust, 0) * factor;
	}

	public void CrashAndBurn()
	{
		if (!IsKillable())
		{
			return;
		}

		_alive = false;
		_livesLeft--;
		GameFlowControl flow = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameFlowControl>();
		Messenger.Invoke("PlayerCrashedAndBurned");
		Messenger<int>.Invoke("playerdamaged", _livesLeft);
		flow.OnPlayerCrash();

		if (revivalEnabled && _livesLeft > 0)
		{
			Messenger.Invoke("playerhitAndLived");
			if (revivalTarget != null)
			{
				revivalTarget.ShowReviveSequence();
				_reviving = true;
			}
			Invoke("Revive", reviveDelay);
		}
		else
		{
			Messenger.Invoke("PlayerDied");
			Invoke("EndGame", endGameDelay);
		}
	}

	void Revive()
	{
		_alive = true;
		_reviving = false;
		MakeInvincible(reviveInvincibleTime);
		Messenger.Invoke("PlayerRevived");
		if (revivalTarget != null)
		{
			// The revive sequence ends; the bonus one plays through the revive's invincibility,
			// and from now on the target's bullseye pays the 30 percent bonus.
			revivalTarget.reviveSequencer.SetActive(false);
			if (revivalTarget.AddBonus(gameObject))
			{
				revivalTarget.ShowBonusSequence();
				Invoke("EndBonusSequence", reviveInvincibleTime);
			}
			revivalTarget.Show30Percent();
		}
		GameObject.FindGameObjectWithTag("GameController").GetComponent<GameFlowControl>().OnPlayerRevive();
	}

	void EndBonusSequence()
	{
		revivalTarget.bonusSequencer.SetActive(false);
	}

	void EndGame()
	{
		Messenger.Invoke("RemovedPlayer");
		GameObject.FindGameObjectWithTag("GameController").GetComponent<GameFlowControl>().EndGame();
	}

	/// <summary>
	/// The level is won: the player stops and can no longer be hit, and the game ends.
	/// </summary>
	public void CompleteLevel()
	{
		waitingOnCountDown = true;
		Invoke("EndGame", endGameDelay);
	}
}
