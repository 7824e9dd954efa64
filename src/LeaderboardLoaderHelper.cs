/*
 * Keeps targetObject hidden until its own LeaderboardModel reports loaded, then shows it, plays
 * its TransitionIn and turns itself off.
 */
using UnityEngine;


/// <summary>
/// helper that activates the targetObject once the LeaderboardModel has been
/// succesfully retrieved.
/// </summary>
public class LeaderboardLoaderHelper : MonoBehaviour
{
    public GameObject targetObject;
    public LeaderboardModel targetModel;

    private bool _loaded = false;

    void Awake() {
        Messenger<LeaderboardModel>.AddListener("onFinishedLoadingLeaderboard", OnLeaderboardLoaded);
    }

	// Use this for initialization
	void Start () {
        if (!_loaded) {
            targetObject.SetActive(false);
        }
	}

    void OnDestroy() {
        Messenger<LeaderboardModel>.RemoveListener("onFinishedLoadingLeaderboard", OnLeaderboardLoaded);
    }

    void OnLeaderboardLoaded(LeaderboardModel model) {
        if (targetModel != model) {
            return;
        }

        targetObject.SetActive(true);
        // With RequireReceiver, Unity logs an error if nothing under targetObject handles
        // TransitionIn.
        targetObject.BroadcastMessage("TransitionIn", SendMessageOptions.RequireReceiver);
        // Components just activated inside targetObject may have subscribed in Awake, after the
        // first message went out, so the message is sent again for them. Unsubscribing first keeps
        // this handler from receiving it twice.
        Messenger<LeaderboardModel>.RemoveListener("onFinishedLoadingLeaderboard", OnLeaderboardLoaded);
        Messenger<LeaderboardModel>.Invoke("onFinishedLoadingLeaderboard", model);

        gameObject.SetActive(false);
        _loaded = true;
    }
}
