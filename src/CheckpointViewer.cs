/*
 * Shows how far the player got through a level: checkpoint markers, a fill bar, a player icon and
 * a finished or game-over banner. Init runs once from the first LateUpdate and reads the live
 * CheckpointMonitor. If no GameController is found, it shows a random preview instead. After that,
 * "updateprogressview" messages redraw the view for any difficulty's stored progress.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckpointViewer : MonoBehaviour {
    public GameObject finishedBanner;
    public GameObject gameOverBanner;
    public GameObject playerIcon;
    public UIFilledSprite fillBar;
    public List<GameObject> checkpoints;
    /// <summary>
    /// The list is indexed by checkpoint count, and its last entry is the fill shown for a finished
    /// level.
    /// </summary>
    public List<float> barFillValues;

    private bool _inited;

	// Use this for initialization
	void Start () {
        //LateUpdate doesn't fire if we wait to show CheckpointViewer until MedalCheck scene has already started.
	}

    /// <summary>
    /// When a GameController exists but has no setup or monitor, nothing is drawn and the view is
    /// still marked as initialised.
    /// </summary>
    private void Init()
    {
        GameObject gc = GameObject.FindGameObjectWithTag("GameController");
        // A level without a difficulty set-up (the endless modes) has no checkpoints to show.
        DifficultyModeSetup setup = gc == null ? null : gc.GetComponent<DifficultyModeSetup>();
        if (gc != null)
        {

            CheckpointMonitor monitor = setup == null ? null : setup.currentMonitor;
            if (monitor != null)
            {
                if (monitor.Finished)
                {
                    ShowFinished();
                }
                else
                {
                    ShowViaCheckpoints(monitor.CheckpointCount);
                }
            }
        }
        else
        {
            RandomTest();
        }

        _inited = true;
    }

    private void ShowFinished() {
        foreach (GameObject o in checkpoints) {
           o.SetActive(true);
        }
        fillBar.fillAmount = barFillValues[barFillValues.Count-1];
        finishedBanner.SetActive(true);
        gameOverBanner.SetActive(false);
    }

    private void ShowViaCheckpoints(int checkpointCount) {
        // Markers 0 through checkpointCount are switched on, so checkpoints needs at least
        // checkpointCount+1 entries. For example, a count of 2 turns on markers 0, 1 and 2 and
        // fills to barFillValues[2]. The player icon then takes the place of marker 2, which is
        // hidden again.
        for (int i = 0; i < checkpointCount+1; i++) {
            checkpoints[i].SetActive(true);
        }

        // With no checkpoint reached, no player icon is drawn and only the first marker stays
        // visible.
        if (checkpointCount == 0) {
            playerIcon.SetActive(false);
            fillBar.fillAmount = barFillValues[0];
        } else {
            fillBar.fillAmount = barFillValues[checkpointCount];
            GameObject goal = checkpoints[checkpointCount];
            playerIcon.transform.position = goal.transform.position;
            goal.SetActive(false);
            playerIcon.SetActive(true);
        }

        finishedBanner.SetActive(false);
        gameOverBanner.SetActive(true);
    }

    // Update is called once per frame
    void Update () {

    }

    void LateUpdate() {
        if (!_inited) {
            Init();
        }
    }
    void OnEnable()
    {
        Messenger<CheckpointProgressData>.AddListener("updateprogressview", OnCheckpointUpdate);
    }
    void OnDisable()
    {
        Messenger<CheckpointProgressData>.RemoveListener("updateprogressview", OnCheckpointUpdate);
    }

    void OnCheckpointUpdate(CheckpointProgressData data)
    {
        // Every marker is hidden first, so markers lit by a previous, larger count do not linger.
        foreach (GameObject g in checkpoints)
        {
            g.SetActive(false);
        }
        // Only the active difficulty has a live monitor, and a finished run there wins over the
        // stored count. Other difficulties show their saved count directly.
        if (data.mode == DifficultyMode.GetDifficulty())
        {
            GameObject gc = GameObject.FindGameObjectWithTag("GameController");
            if (gc != null) {

                DifficultyModeSetup setup = gc.GetComponent<DifficultyModeSetup>();
                CheckpointMonitor monitor = setup == null ? null : setup.currentMonitor;
                if (monitor != null && monitor.Finished)
                {
                    ShowFinished();
                }
                else
                {
                    ShowViaCheckpoints(data.checkpointCount);
                }
                
            } else {
                RandomTest();
            }


        }
        else
        {
            ShowViaCheckpoints(data.checkpointCount);
        }
    }

    void RandomTest()
    {
        // Random.Range with ints excludes the maximum. That gives a 1-in-4 chance of the finished
        // view and otherwise 0 to 2 checkpoints.
        int rand = Random.Range(0, 4);
        if (rand == 0)
        {
            ShowFinished();
        }
        else
        {
            int randProg = Random.Range(0, 3);
            ShowViaCheckpoints(randProg);
        }
    }
}
