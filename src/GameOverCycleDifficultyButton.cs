/*
 * A game-over button that steps through a list of difficulties. Each click advances the index,
 * announces the change, relabels the button and asks listeners to redraw the stored checkpoint
 * progress for the chosen difficulty.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameOverCycleDifficultyButton : MonoBehaviour {
    public UILabel buttonLabel;
    public List<DifficultyMode.DMode> difficulties;
    private int index = 0;

    void Awake() {
        DifficultyMode.DMode cur = DifficultyMode.GetDifficulty();
        // This starts the cycle at the difficulty currently in effect.
        index = difficulties.FindIndex(x => x == cur);
        SetButtonLabel();
    }

    // Use this for initialization
    void Start()
    {

    }
    	
    // Update is called once per frame
    void Update()
    {
    }

    public DifficultyMode.DMode GetCurrentDifficulty() {
        return difficulties[index];
    }

    void OnClick() {

        Cycle();
        SetupPanels();
     
    }


    void Cycle() {
        index++;
        // After the last entry, the cycle wraps back to the first.
        if (index >= difficulties.Count) {
            index = 0;
        }
        Messenger.Invoke("GameOverDifficultyCycled");
    }

    void SetupPanels() {
        SetButtonLabel();
        DifficultyMode.DMode mode = difficulties[index];
        // The progress is read for the loaded scene and the chosen mode, and it does not have to
        // be the one being played.
        CheckpointProgressData checkpointData = CheckpointProgressData.GetData(Application.loadedLevelName, mode);
        Messenger<CheckpointProgressData>.Invoke("updateprogressview", checkpointData);
    }


    void SetButtonLabel() {
        buttonLabel.text = difficulties[index].ToString();
    }
}
