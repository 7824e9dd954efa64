/*
 * Turns challenge events from Messenger into pop-up screens. Both events open the same
 * UI_ChallengeSent screen, set the text on its ChallengeMessage and log a named event through
 * SocialGamingManager.
 */
using UnityEngine;

public class ChallengeListener : MonoBehaviour {

	// Use this for initialization
	void Awake ()
    {
        // Subscribing in Awake and unsubscribing in OnDestroy keeps these handlers active for the
        // object's whole lifetime, even while the component is disabled.
        Messenger.AddListener("ChallengeSent", OnChallengeSent);
        Messenger<string>.AddListener("ChallengeCompleted", OnChallengeCompleted);
	}

    void OnDestroy()
    {
        Messenger.RemoveListener("ChallengeSent", OnChallengeSent);
        Messenger<string>.RemoveListener("ChallengeCompleted", OnChallengeCompleted);
    }

    void Test()
    {
        Messenger<string>.Invoke("ChallengeCompleted", "PlayerOne beat your score!");
    }

    void OnChallengeSent()
    {
        GameObject ui = ScreenManager.instance.AddScreen("UI_ChallengeSent");

        ChallengeMessage challengeMessage = ui.GetComponent<ChallengeMessage>();
        challengeMessage.SetMessage("Challenge Sent");

        TimedDismiss dismiss = ui.GetComponent<TimedDismiss>();
        dismiss.delay = 2.0f;
        SocialGamingManager.logEvent("challengeSent", false);
    }

    void OnChallengeCompleted(string msg)
    {
        // Only the sent pop-up sets a 2-second TimedDismiss delay, so this screen keeps whatever
        // delay it already has.
        GameObject ui = ScreenManager.instance.AddScreen("UI_ChallengeSent");
        ChallengeMessage challengeMessage = ui.GetComponent<ChallengeMessage>();
        challengeMessage.SetMessage(msg);
        SocialGamingManager.logEvent("challengeCompleted", false);
    }

	void Start () {
	}
	
	void Update () {
	
	}
}
