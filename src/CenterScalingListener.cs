/*
 * Swells the child of whichever object the center component currently has centered and shrinks the
 * child of the previously centered one. Update polls center.centeredObject each frame, and a
 * change starts one pair of Go tweens.
 */
using UnityEngine;

public class CenterScalingListener : MonoBehaviour {

	public UICenterOnChild center;
	public float scaleDownTime = 0.25f;
	public float scaleUpTime = 0.25f;
	public float smallScale = 0.85f;
	private GameObject _centeredObject;


	// Use this for initialization
	void Start () {
		_centeredObject = center.centeredObject;
	}
	
	// Update is called once per frame
	void Update () {
		if (_centeredObject != center.centeredObject) {
      UpdateScaling(center.centeredObject);
			// This runs after UpdateScaling, which still needs the old object in _centeredObject
			// to shrink it.
			_centeredObject = center.centeredObject;
		}
	}

	void UpdateScaling(GameObject obj){
    if(_centeredObject != null) {
      Transform scaleObj = _centeredObject.transform.GetChild(0);
      Go.to(scaleObj, scaleDownTime, new GoTweenConfig().scale(smallScale).setEaseType(GoEaseType.BackIn));
    }

    Transform t = obj.transform.GetChild(0);
    Go.to (t, scaleUpTime, new GoTweenConfig().scale(1f).setEaseType(GoEaseType.BackOut));
	}
}
