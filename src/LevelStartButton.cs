using UnityEngine;

public class LevelStartButton : MonoBehaviour {

    public float nextScreenDelay = 0.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The event lets the difficulty button save its choice for this level before the next screen
    /// loads.
    /// </summary>
    private void OnClick() { 
        Messenger<string>.Invoke("OnLevelSelectStart", UIState.Instance.LevelToLoad);
        ScreenManager.instance.AddScreen("UI_AssumeThePosition", nextScreenDelay);

        SocialGamingManager.logEvent("selected_" + UIState.Instance.LevelToLoad);

        // clean data admin
        UIState.Instance.ClearLevelData = false;
    }

   
}
