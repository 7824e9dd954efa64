using UnityEngine;

/// <summary>
/// Starts the bonus theme only when a player exists and announces the round for listeners.
/// </summary>
public class PlayBonusRoundMusic : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        if (player != null) {
            //do music behaviors
            Fabric.EventManager.Instance.SetParameter("music/all_themes", "BrilliantDisguiseVolume", 1f);
            Fabric.EventManager.Instance.PostEvent("music/brilliant_disguise");

            // RevertToThemeFromBonusRound listens for this to know the theme must later fade.
            Messenger.Invoke("BonusRoundStarted");
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
