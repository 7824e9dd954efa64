/*
 * Finds child medal viewers whose IDs were unlocked this session and queues their award types in
 * the shared AwardQueue. It schedules one medal slammer screen per viewer and disables the
 * difficulty button until after the last one. Every award unlocked this session is then marked as
 * viewed.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewMedalUnlockListener : MonoBehaviour {
    public static List<AwardType> AwardQueue;

    public UIButton difficultyButton;

    public float queueDelay = 4f;

    void Awake() {
    }

    void Start() {
        List<int> newIds = AwardManager.instance.GetAwardsUnlockedThisSession();

        GameOverMedalViewer[] kidzWatchen = gameObject.GetComponentsInChildren<GameOverMedalViewer>();
        List<GameOverMedalViewer> viewers = new List<GameOverMedalViewer>(kidzWatchen);
        viewers = viewers.FindAll(x => x.ContainsID(newIds));

        if (AwardQueue == null) {
            AwardQueue = new List<AwardType>();
        }
        AwardQueue.Clear();

        foreach (GameOverMedalViewer viewer in viewers) {
            AwardQueue.Add(viewer.awardType);
            viewer.hideOnFirstCycle = true;
        }

        // With two viewers and queueDelay 4, screens start at 1 and 5 seconds and the button
        // re-enables at 9.
        float delay = 1f;
        foreach (GameOverMedalViewer viewer in viewers) {
            ScreenManager.instance.AddScreen("UI_MedalSlammerScreen", delay);

            delay += queueDelay;
        }

        if (viewers.Count > 0) {
            difficultyButton.isEnabled = false;
            Invoke("RenableDifficultyToggle", delay);
        }

        foreach (int id in newIds) {
            AwardDataComponent data = AwardManager.instance.GetAwardDataForID(id);
            if (data != null) {
                data.MarkAsViewed();
            }
            
        }
    }

    void RenableDifficultyToggle() {
        difficultyButton.isEnabled = true;
    }

    void Update() {
    }
}
