/*
 * Presents one newly earned medal. On first enable it takes the front award from
 * NewMedalUnlockListener.AwardQueue, shows the matching medal and points the child tweener at that
 * medal's position. When the tweener reports completion, it broadcasts the award type and removes
 * its own screen.
 */
using UnityEngine;

public class MedalSlammerScreen : MonoBehaviour {
    public static string MSG_FINISHED_SLAM = "finishedSlam";

    public Transform finishedPosition;
    public Transform pointoniumPosition;
    public Transform firstTryPosition;

    public GameObject finishedMedal;
    public GameObject pointoniumMedal;
    public GameObject firstTryMedal;

    AwardType _awardType;

    bool _inited = false;
    private void OnEnable() {
        // The guard keeps a re-enable from consuming a second queue entry.
        if (_inited) {
            return;
        }
        
        // take first award off the queue
        AwardType at = NewMedalUnlockListener.AwardQueue[0];
        NewMedalUnlockListener.AwardQueue.RemoveAt(0);
        _awardType = at;

        MedalSlammerTweener tweener = GetComponentInChildren<MedalSlammerTweener>();
        if (at == AwardType.FinishedGame) {
            // set first medal true and set position to target
            tweener.targetEndPoint = finishedPosition;
            finishedMedal.SetActive(true);
        } else if (at == AwardType.PointoniumCollector) {
            tweener.targetEndPoint = pointoniumPosition;
            pointoniumMedal.SetActive(true);
        } else if (at == AwardType.FirstTry) {
            tweener.targetEndPoint = firstTryPosition;
            firstTryMedal.SetActive(true);
        }
        _inited = true;
    }

    public void FinishedTween() {
        // Listeners on finishedSlam receive the award type taken from the queue.
        Messenger<AwardType>.Invoke(MSG_FINISHED_SLAM, _awardType);
        ScreenManager.instance.RemoveScreen(gameObject, true);
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
