/*
 * Shows checkpoint progress for the level named in UIState at the difficulty chosen on the linked
 * button. It toggles checkpoint markers, sets a fill bar and places a player icon. It draws first
 * in its first LateUpdate, then redraws whenever the difficulty is cycled or the selected level
 * changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelectCheckpointViewer : MonoBehaviour {
    public LevelSelectCycleDifficultyButton difficultyButton;
    public GameObject playerIcon;
    public UIFilledSprite fillBar;
    public List<GameObject> checkpoints;
    public List<float> barFillValues;

    bool _inited = false;
    private void Start() {

    }

    private void Init() {
        RefreshCheckpoints();

        _inited = true;
    }

    private void RefreshCheckpoints() {
        string levelName = UIState.Instance.LevelToLoad;
        CheckpointProgressData progData = CheckpointProgressData.GetData(levelName, difficultyButton.GetCurrentDifficulty());
        int checkpointCount = progData.checkpointCount;

        ShowViaCheckpoints(checkpointCount);
    }

    private void ShowViaCheckpoints(int checkpointCount) {
        // hide all but required
        for (int i = 0; i < checkpoints.Count; i++) {
            // Markers 0 through checkpointCount stay active; for example a count of 2 keeps
            // indices 0, 1 and 2 and hides the rest.
            if (i < checkpointCount + 1) {
                checkpoints[i].SetActive(true);
            } else {
                
                checkpoints[i].SetActive(false);
            }
        }

        if (checkpointCount == 0) {
            playerIcon.SetActive(false);

            fillBar.fillAmount = barFillValues[0];
        } else {
            // barFillValues and checkpoints must each hold at least checkpointCount + 1 entries,
            // or this indexing throws.
            fillBar.fillAmount = barFillValues[checkpointCount];
            
            GameObject checkpointToMoveTo = checkpoints[checkpointCount];
            playerIcon.transform.position = checkpointToMoveTo.transform.position;

            // The marker under the icon is hidden so the icon takes its place.
            checkpointToMoveTo.SetActive(false);
            playerIcon.SetActive(true);
        }
    }

    private void Update() {

    }

    private void LateUpdate() {
        // Drawing here rather than in Start lets other components' Start and Update run first in
        // that frame.
        if (!_inited) {
            Init();
            return;
        }
    }

    private void OnEnable() {
        Messenger.AddListener("LevelSelectDifficultyCycled", OnDataUpdate);
        Messenger.AddListener("SelectedLevel_Changed", OnDataUpdate);
    }

    private void OnDisable() {
        Messenger.RemoveListener("LevelSelectDifficultyCycled", OnDataUpdate);
        Messenger.RemoveListener("SelectedLevel_Changed", OnDataUpdate);
    }

    private void OnDataUpdate() {
        RefreshCheckpoints();
    }

    private void RandomTest() {
        int meh = Random.Range(0, 3);
        ShowViaCheckpoints(meh);
    }
}
