/*
 * Cycles through the configured difficulty list, stores the chosen index through DifficultyMode,
 * updates its label and broadcasts LevelSelectDifficultyCycled. When a level start is announced,
 * it saves the current difficulty under that level's key.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelectCycleDifficultyButton : MonoBehaviour {
    public UILabel buttonLabel;
    public List<DifficultyMode.DMode> difficulties;

    int index = 0;

    void Awake() {
        // The stored index is used directly, so it must fall inside the difficulties list or
        // GetCurrentDifficulty and the label throw.
        index = DifficultyMode.GetLevelSelectDifficultyIndex();

        SetButtonLabel();
    }

    private void Start() {

    }

    private void OnEnable() {
        Messenger<string>.AddListener("OnLevelSelectStart", OnLevelSelected);
    }

    private void OnDisable() {
        Messenger<string>.RemoveListener("OnLevelSelectStart", OnLevelSelected);
    }

    // Update the difficulty level when selected
    private void OnLevelSelected(string lvlName) {
        DifficultyMode.DMode mode = GetCurrentDifficulty();
        DifficultyMode.SetDifficulty(DifficultyMode.GetDifficultyKeyWithLevelName(lvlName), mode);
    }

    private void Update() {

    }

    public DifficultyMode.DMode GetCurrentDifficulty() {
        return difficulties[index];
    }

	private void OnClick() {
        Cycle();
        SetupPanels();
	}

    private void Cycle() {
        ++index;
        // Wraps to the first entry, so with three difficulties the index goes 0, 1, 2, 0.
        if (index >= difficulties.Count) {
            index = 0;
        }
        
        DifficultyMode.SetLevelSelectDifficulty(index);
        
        // to notify clients that the difficulty has been updated
        Messenger.Invoke("LevelSelectDifficultyCycled");
    }

    private void SetupPanels() {
        SetButtonLabel();
    }

    private void SetButtonLabel() {
        buttonLabel.text = difficulties[index].ToString();
    }
}
