/*
 * Keeps the z rotation within an arc of angleSpread degrees centred on centerAngle. When the angle
 * leaves the arc, it snaps to the edge and the helper's spin reverses to point back inward. The
 * helper then stays disabled for switchPauseTime.
 */
using UnityEngine;

/// <summary>
/// Simple rotation direction switch
/// </summary>
[RequireComponent(typeof(RotationAnimationHelper))]
[AddComponentMenu("SYVEVO/Tilt to Live 2/Animation Helpers/Rotation Switcher By Angle")]
public class RotationSwitcherByAngle : MonoBehaviour 
{

	#region inspectors vars

	public int centerAngle;
	public int angleSpread;

	public float switchPauseTime;

	public bool ignoreTimeScale;

	#endregion

	#region members

	private RotationAnimationHelper _rotHelper;

	private float pauseTimeLeft;

	private IndependentTimeScale _timeScaler;

	#endregion

	#region unity passthroughs

	void Start () 
	{
		_rotHelper = gameObject.GetComponent<RotationAnimationHelper>();

		if(ignoreTimeScale)
		{
			_timeScaler = gameObject.GetComponent<IndependentTimeScale>();
			if(_timeScaler == null)
			{
				_timeScaler = gameObject.AddComponent<IndependentTimeScale>();
			}
		}
	}

	void Update() 
	{
		if (pauseTimeLeft > 0)
		{
			float delta = TimeManager.deltaTime;

			if(ignoreTimeScale)
			{
				delta = _timeScaler.realTimeDelta;
			}
			pauseTimeLeft-=delta;

			if (pauseTimeLeft <= 0)
			{
				_rotHelper.enabled = true;
			}
			else
			{
				_rotHelper.enabled = false;
			}
		}
		else
		{
			float angle = gameObject.transform.localRotation.eulerAngles.z;

			if (angle < 0)
			{
				while (angle < 0)
				{
					angle += 360;
				}
			}

			// DeltaAngle gives the signed shortest difference. Example: with centre 0, spread 90
			// and angle 300, delta is -60, which is past 45. The object snaps to -45 and zSpeed
			// becomes positive.
			float delta = Mathf.DeltaAngle(centerAngle, angle);

			if (Mathf.Abs(delta) > angleSpread / 2f)
			{
				angle = centerAngle + angleSpread / 2f * Mathf.Sign(delta);
				Quaternion rot = Quaternion.AngleAxis(angle, new Vector3(0, 0, 1));
				gameObject.transform.localRotation = rot;
				_rotHelper.zSpeed = -Mathf.Sign(delta) * Mathf.Abs(_rotHelper.zSpeed);
				
				pauseTimeLeft = switchPauseTime;

				// Applies one rotation step at the reversed speed at once. The helper stays
				// enabled until the pause branch disables it next frame.
				_rotHelper.Update();
			}
		}
	}

	#endregion
}
