/*
 * Fires enemy dots from a gun mount every coolDown seconds after an activation delay. An optional
 * firing pattern can skip shots, and each shot gets a random angle spread plus optional wind. Each
 * dot either bounces in first or switches straight into its turret-shot state. The public count of
 * dots fired goes up on each shot.
 */
using System;
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss/Dot Cannon")]
public class DotCannon : MonoBehaviour
{
	public float activiationDelay = 3f;

	public float coolDown = 0.5f;

	public float dotSpeed = 1f;

	public float dotLifeInSeconds = 7f;

	public GameObject gunMount;

	public int angleSpread;

	public bool[] firingPattern;

	public bool allowDotsToAppear;

	public bool useWind;

	public Vector3 windDireciton;

	public float windSpeed;

	public string firingSound = string.Empty;

	[HideInInspector]
	public int dotsFired;

	private float timeTilFire;

	private int firingPatternIndex;

	private bool useFiringPattern;

	private void Start()
	{
		this.firingPatternIndex = 0;
		this.useFiringPattern = false;
		if (this.firingPattern != null)
		{
			this.useFiringPattern = (this.firingPattern.Length > 0);
		}
	}

	private void OnDrawGizmos()
	{
		Vector3 position = base.gameObject.transform.position;
		Vector3 direction = new Vector3(1f, 0f, 0f);
		Gizmos.DrawLine(position, position + direction * 1f);
	}

	private void Update()
	{
		// The delay counts on Time.deltaTime, while firing uses TimeManager.deltaTime, so the two
		// can run at different rates.
		if (this.activiationDelay > 0f)
		{
			this.activiationDelay -= Time.deltaTime;
			return;
		}
		// timeTilFire starts at zero, so the first shot comes on the first frame after the delay.
		this.timeTilFire -= TimeManager.deltaTime;
		if (this.timeTilFire < 0f)
		{
			this.timeTilFire = this.coolDown;
			if (this.CanShoot())
			{
				this.ShootDot();
			}
		}
	}

	private bool CanShoot()
	{
		if (this.useFiringPattern)
		{
			// Each cooldown tick uses one entry even when it says not to fire: [true, true, false]
			// fires twice and then skips one tick.
			bool result = this.firingPattern[this.firingPatternIndex];
			this.firingPatternIndex++;
			if (this.firingPatternIndex >= this.firingPattern.Length)
			{
				this.firingPatternIndex = 0;
			}
			return result;
		}
		return true;
	}

	private void ShootDot()
	{
		Vector3 position = this.gunMount.transform.position;
		GameObject dot = EnemyDotAI.CreateEnemyDot(position);
		// CreateEnemyDot can return null; the shot is then skipped and not counted.
		if (dot == null)
		{
			return;
		}
		EnemyDotAI ai = dot.GetComponent<EnemyDotAI>();
		TurretShotEnemy shot = dot.GetComponent<TurretShotEnemy>();
		shot.speed = this.dotSpeed;
		shot.timeOut = this.dotLifeInSeconds;
		// The aim runs from the cannon's centre through the gun mount, so rotating the cannon or
		// moving the mount steers the shots.
		Vector3 aim = position - base.gameObject.transform.position;
		// Random.Range on ints excludes its maximum, and the halving is integer division: a spread
		// of 30 gives −15 to 14 degrees, and a spread of 5 gives −2 to 1.
		float angle = Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg + (float)UnityEngine.Random.Range(-this.angleSpread / 2, this.angleSpread / 2);
		shot.direction = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad), 0f);
		shot.useWind = this.useWind;
		shot.windDirection = this.windDireciton;
		shot.windSpeed = this.windSpeed;
		if (this.allowDotsToAppear)
		{
			ai.BounceAppear();
			// The dot switches to this state only after its bounce-in ends.
			ai.targetStateAfterBounceAppear = "TurretShotEnemy";
		}
		else
		{
			ai.ChangeToState("TurretShotEnemy");
		}
		if (!string.IsNullOrEmpty(this.firingSound))
		{
			Fabric.EventManager.Instance.PostEvent(this.firingSound, Fabric.EventAction.PlaySound, base.gameObject);
		}
		this.dotsFired++;
	}
}
