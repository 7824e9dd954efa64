/*
 * Turns the on-screen distance to referenceObject into a 0–1 value. Z is ignored, and the distance
 * is clamped to maxDistance and then divided by it.
 */
using UnityEngine;

public class DistanceTweener : MonoBehaviour {

  public GameObject referenceObject;
  public float maxDistance = 100;
  [HideInInspector]
  public float tweenedValue;



  private Transform _targetTrans;
  private Transform _trans;

	// Use this for initialization
	void Start () {
    _trans = this.transform;
    _targetTrans = referenceObject.transform;
    // Running Update once here makes tweenedValue valid before the first frame.
    Update();
	}
	
	// Update is called once per frame
	void Update () {
    Vector3 myPos = _trans.position;
    Vector3 targetPos = _targetTrans.position;
    myPos.z = 0;
    targetPos.z = 0;
    float dist = (myPos - targetPos).magnitude;
    dist = Mathf.Clamp(dist, 0, maxDistance);
    // With maxDistance 100, a distance of 40 gives 0.4, and a distance of 250 clamps to 1.
    this.tweenedValue = dist/maxDistance;
	}
}
