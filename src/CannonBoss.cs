/*
 * Moves a container back and forth between two end points with iTween. Each leg's oncomplete
 * callback starts the next leg toward the other point, and the boss is destroyed once lifeTime
 * runs out.
 */
using UnityEngine;

public class CannonBoss : MonoBehaviour {

	public GameObject endPoint1;
	
	public GameObject endPoint2;
	
	public GameObject travelingContainer;
	
	public float travelTime;
	
	public float lifeTime;
	
	void Start() 
	{
		// The first leg heads straight to endPoint2, so the container starts from wherever it was
		// placed.
		iTween.MoveTo(travelingContainer, iTween.Hash("position", endPoint2.transform.position,  
				"time", travelTime, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "ReachedPoint2", "oncompletetarget", gameObject));	
	}
	
	void ReachedPoint1() 
	{
		iTween.MoveTo(travelingContainer, iTween.Hash("position", endPoint2.transform.position,  
				"time", travelTime, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "ReachedPoint2", "oncompletetarget", gameObject));	
	}
	
	void ReachedPoint2()
	{
		iTween.MoveTo(travelingContainer, iTween.Hash("position", endPoint1.transform.position,  
				"time", travelTime, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "ReachedPoint1", "oncompletetarget", gameObject));	
	}
	
	
	void Update () 
	{
		// lifeTime counts down in TimeManager time, and the boss is destroyed once it drops below
		// zero.
		lifeTime -= TimeManager.deltaTime;
		if(lifeTime < 0.0f) {
			Destroy(gameObject);
		}
	}
}
