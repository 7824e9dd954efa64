/*
 * Tracks which level is centred in the level select scroller, writes its name to UIState and
 * announces SelectedLevel_Changed, then swaps the locked and unlocked visuals. The boss level
 * counts as unlocked only once the total of unlocked awards reaches the medal threshold. Below
 * that threshold, the permanently locked objects are hidden and a label states how many more
 * achievements are needed.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelectListener : MonoBehaviour {

	public UICenterOnChild center;

    public List<GameObject> unlockedTargets;
    public List<GameObject> lockedTargets;
    public List<GameObject> permaLocked;

    public UILabel unlockLabel;

	private GameObject _centeredObject;

    public string defaultInitialLevel = "Lockdown";

    private string _bossLvl = "DotBotFortress";
    private int _medalThreshold = 9;

    private void Awake() {
        // Seeds the level to load before any centring is seen, so listeners reading UIState have a
        // value.
        UIState.Instance.LevelToLoad = defaultInitialLevel;
    }

	// Use this for initialization
	void Start () {
		// Caching the object centred at start means it does not trigger UpdateLevelSelect until
		// the centre changes.
		_centeredObject = center.centeredObject;

        int total = AwardManager.instance.GetTotalUnlockedAwards();
        if (total < _medalThreshold) {
            foreach (GameObject obj in permaLocked) {
                obj.SetActive(false);
            }

            int remaining = _medalThreshold - total;
            // With 7 awards the remaining count is 2, giving "Earn 2 more achievements."; exactly
            // 1 uses the singular.
            if (remaining == 1) { unlockLabel.text = "Earn " + (_medalThreshold - total) + " more achievement."; }
            else { unlockLabel.text = "Earn " + (_medalThreshold - total) + " more achievements."; }
        }
	}
	
	// Update is called once per frame
	void Update () {
		if (_centeredObject != center.centeredObject) {
			UpdateLevelSelect(center.centeredObject);
			
			_centeredObject = center.centeredObject;
		}
	}

	private void UpdateLevelSelect(GameObject obj) {
		LevelSelectTag lvl = obj.GetComponent<LevelSelectTag>();
		UIState.Instance.LevelToLoad = lvl.levelName;

        Messenger.Invoke("SelectedLevel_Changed");

        if (lvl.levelName == _bossLvl) {
            int unlocked = AwardManager.instance.GetTotalUnlockedAwards();

            if (unlocked >= _medalThreshold) {
                UnlockLevel();
            } else {
                LockLevel();
            }
        } else {
            UnlockLevel();
        }
	}
    
    private void LockLevel() {
        foreach (GameObject target in lockedTargets) {
            target.SetActive(true);
        }

        foreach (GameObject target in unlockedTargets) {
            target.SetActive(false);
        }
    }

    private void UnlockLevel() {
        foreach (GameObject target in lockedTargets) {
            target.SetActive(false);
        }

        foreach (GameObject target in unlockedTargets) {
            target.SetActive(true);
        }
    }
}
