/*
 * On click it asks for confirmation, and only on confirm it announces the selected level, queues
 * the next screen after nextScreenDelay, logs an event and sets ClearLevelData.
 */
using UnityEngine;

public class LevelSelectRestartButton : MonoBehaviour {
    
    public float nextScreenDelay = .5f;

    void Start()
    {

    }
    
    void Update()
    {

    }
    
    void OnClick()
    {
        ConfirmDialogue.ShowConfirmRestartScreen(
            delegate() {
                ClearLevelProgress();
            }, null);
    }

    void ClearLevelProgress()
    {
        Messenger<string>.Invoke("OnLevelSelectStart", UIState.Instance.LevelToLoad);
        ScreenManager.instance.AddScreen("UI_AssumeThePosition", nextScreenDelay);
        SocialGamingManager.logEvent("selected_" + UIState.Instance.LevelToLoad, false);
        UIState.Instance.ClearLevelData = true;

    }


}
