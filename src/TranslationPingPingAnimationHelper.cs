using UnityEngine;

/// <summary>
/// This script allows for easy ping pong target animation movement.  This will allow for an object to move continuously between two 
/// points, and allow the user to do trigger something on both ends (using unity's Sendmessage(name) method.  This lets the user attach 
/// new scripts to the object or define this object's callbacks to trigger other scripts on this object.
/// </summary>
[AddComponentMenu("SYVEVO/Tilt to Live 2/Animation Helpers/Translation Ping Pong Animation Helper")]
public class TranslationPingPingAnimationHelper : MonoBehaviour 
{
	/// <summary>
	/// Time in seconds for this object to travel to B 
	/// </summary>
	public float aToBtime = 1.0F;
	
	/// <summary>
	/// Time in seconds for this object to travel to A
	/// </summary>
	public float bToAtime = 1.0F;
	
	/// <summary>
	/// Amount of seconds this object delays once it reaches point B
	/// </summary>
	public float pointBArrivalWaitTime = 0.5F;
	
	/// <summary>
	/// Amount of seconds this object delays once it reaches point A
	/// </summary>
	public float pointAArrivalWaitTime = 0.5F;
	
	/// <summary>
	/// Type of easing for A to B
	/// </summary>
	public iTween.EaseType aToBEaseCurve = iTween.EaseType.linear;
	
	/// <summary>
	/// Type of easing for B to A
	/// </summary>
	public iTween.EaseType bToAEaseCurve = iTween.EaseType.linear;
	
	/// <summary>
	/// Length in seconds before the animation starts
	/// </summary>
	public float delayUntilStart = 0.0F;
	
	/// <summary>
	/// Offsets in this object's own local space, read through its transform at Awake. The scene
	/// view shows A as a red sphere and B as a green one.
	/// </summary>
	public Vector3 pointA;
	public Vector3 pointB;
	
	/// <summary>
	/// If this is true, the tween ignores the time scale.  One use 
	/// for this would be moving selection bars in the menu.
	/// </summary>
	public bool ignoreTimeScale = false;
	
	/// <summary>
	/// Method call when this object starts to travel from A to B for the first time. This string is the function name that will
	/// be passed through Game Object's Sendmessage method.
	/// </summary>
	public string initialStartCallback = string.Empty;
	
	public string startingTweenCallback = string.Empty;
	
	public string finishedABCallback = string.Empty;
	
	public string finishedBACallback = string.Empty;
	
	/// <summary>
	/// If this is true, the points get randomized at awake.
	/// </summary>
	public bool randomizeDirection;
	
	/// <summary>
	/// Despite the names, these hold positions in the parent's space (world space with no parent),
	/// because every tween runs with islocal set.
	/// </summary>
	private Vector3 globalPointA;
	private Vector3 globalPointB;
	
	private bool _startOnResume;
	
	//Used in the editor
	[HideInInspector]
	public  bool _editorInitialized;
	
	void Awake()
	{
		if(randomizeDirection)
		{
			// The integer overload excludes the maximum, so this is 0 or 1 and the points swap
			// half the time.
			int randomNumber = Random.Range(0,2);
			
			if(randomNumber == 0)
			{
				Vector3 temp = pointA;
				pointA = pointB;
				pointB = temp;
			}
		}
	
		// Both points must be converted before the object is moved below, because the conversion
		// reads the current transform. Moving first would shift point B.
		globalPointA = GetLocalPoint(pointA);
		globalPointB = GetLocalPoint(pointB);
	
		gameObject.transform.localPosition = globalPointA;
	}
	
	void Start () 
	{
		_startOnResume = false;
			
		// If time is paused at start, the first leg waits for Update, so it never starts while
		// paused.
		if(TimeManager.timeScale >= float.Epsilon)
		{
			// The oncomplete names must match the method names exactly. A rename stops the loop
			// after one leg, with no error.
			iTween.MoveTo(gameObject, 
				          iTween.Hash("position", globalPointB,
				            	      "time", aToBtime,
				            	      "easetype", aToBEaseCurve,
				            	      "oncomplete", "FinishedAB",
				            	      "oncompletetarget", gameObject,
				            	      "islocal",true,
				            	      "delay",delayUntilStart,
				            	      "ignoretimescale",ignoreTimeScale));
			DoMoveToCallback();
			DoInitialStartCallback();
		}
		else
		{
			_startOnResume = true;
		}
	}
	
	/// <summary>
	/// Pausing and resuming lets a disabled object carry on from where it stopped.
	/// </summary>
	void OnDisable()
	{
		iTween.Pause(gameObject);
	}
	
	void OnEnable()
	{
		iTween.Resume(gameObject);
	}
	
	void DoInitialStartCallback()
	{
		if(!string.IsNullOrEmpty(initialStartCallback))
		{
			gameObject.SendMessage(initialStartCallback, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void DoMoveToCallback()
	{
		if(!string.IsNullOrEmpty(startingTweenCallback))
		{
			gameObject.SendMessage(startingTweenCallback, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void DoABCallback()
	{
		if(!string.IsNullOrEmpty(finishedABCallback))
		{
			gameObject.SendMessage(finishedABCallback, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void DOBACallback()
	{
		if(!string.IsNullOrEmpty(finishedBACallback))
		{
			gameObject.SendMessage(finishedBACallback, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void OnDrawGizmos()
	{
		// These use the live transform, so in play mode they move with the object, unlike the
		// points cached in Awake.
		Vector3 a = gameObject.transform.TransformPoint(pointA);
		Vector3 b = gameObject.transform.TransformPoint(pointB);
		
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(a, 0.1f);
		Gizmos.color = Color.green;
		Gizmos.DrawSphere(b, 0.1f);
	}

	// Update is called once per frame
	void Update () 
	{
		if(_startOnResume && TimeManager.timeScale >= float.Epsilon) 
		{
			iTween.MoveTo(gameObject, 
				          iTween.Hash("position", globalPointB,
				            	      "time", aToBtime,
				            	      "easetype", aToBEaseCurve,
				            	      "oncomplete", "FinishedAB",
				            	      "oncompletetarget", gameObject,
				            	      "islocal",true,
				            	      "delay",delayUntilStart,
				            	      "ignoretimescale",ignoreTimeScale));
			_startOnResume = false;
			DoMoveToCallback();
			DoInitialStartCallback();
		}
	}
	
	/// <summary>
	/// The return leg waits pointBArrivalWaitTime and hands back to FinishedBA, which keeps the
	/// loop going.
	/// </summary>
	void FinishedAB()
	{
		iTween.MoveTo(gameObject, 
			          iTween.Hash("position", globalPointA,
			            	      "time", bToAtime,
			            	      "easetype", bToAEaseCurve,
			            	      "oncomplete", "FinishedBA",
			            	      "oncompletetarget", gameObject,
			            	      "delay", pointBArrivalWaitTime,
			            	      "islocal",true,
			            	      "ignoretimescale",ignoreTimeScale));
		// The starting callback fires at the start of every leg, before that end's arrival
		// callback.
		DoMoveToCallback();
		DoABCallback();
	}
	
	void FinishedBA()
	{
		iTween.MoveTo(gameObject, 
			          iTween.Hash("position", globalPointB, 
			            	      "time", aToBtime, 
			            	      "easetype",aToBEaseCurve,
			            	      "oncomplete", "FinishedAB", 
			            	      "oncompletetarget", gameObject,
			            	      "delay", pointAArrivalWaitTime,
			            	      "islocal",true,
			            	      "ignoretimescale",ignoreTimeScale));		
		DoMoveToCallback();
		DOBACallback();
	}
	
	private Vector3 GetGlobalPoint (Vector3 point)
	{
		return gameObject.transform.TransformPoint(point);
	}
	
	private Vector3 GetLocalPoint (Vector3 point)
	{
		// Example: with no rotation or scale, an object at local (2,0,0) under its parent and
		// pointA at (1,0,0) gives (3,0,0).
		if (gameObject.transform.parent != null)
		{
			return gameObject.transform.parent.InverseTransformPoint(GetGlobalPoint(point));
		}
		else
		{
			return GetGlobalPoint(point);
		}
	}
}
