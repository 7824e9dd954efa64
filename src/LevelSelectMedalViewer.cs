/*
 * Shows whether the award for the current difficulty is unlocked by swapping a locked and an
 * unlocked object with scale tweens. It draws once on its first Update and again each time the
 * difficulty button broadcasts LevelSelectDifficultyCycled. The object being hidden shrinks over
 * _lockedScaledDown seconds and is then deactivated. The object being shown pops up from zero
 * scale over _activeScaleUp seconds.
 */
using UnityEngine;

public class LevelSelectMedalViewer : MonoBehaviour {
    /// <summary>
    /// Pairs an award ID with a difficulty; GetEntry chooses among easy, normal and hard by the
    /// requested mode, not by this mode field.
    /// </summary>
    [System.Serializable]
    public class MedalViewEntry {
        public int awardID;
        public DifficultyMode.DMode mode;
    }

    public GameObject lockedObj;
    public GameObject unlockedObj;

    public LevelSelectCycleDifficultyButton difficultyButton;
    
    public MedalViewEntry easy;
    public MedalViewEntry normal;
    public MedalViewEntry hard;

    bool _inited = false;

    float _activeScaleUp = 0.3f;
    float _lockedScaledDown = 0.2f;
    private void Start() {

    }

    private void Init() {
        OnDifficultyUpdate();

        _inited = true;
    }

    private void OnEnable() {
        Messenger.AddListener("LevelSelectDifficultyCycled", OnDifficultyUpdate);
    }

    private void OnDisable() {
        Messenger.RemoveListener("LevelSelectDifficultyCycled", OnDifficultyUpdate);
    }

    private void Update() {
        if (!_inited) {
            Init();
        }
    }

    private void OnDifficultyUpdate() {
        MedalViewEntry entry = GetEntry(difficultyButton.GetCurrentDifficulty());
        bool isComplete = AwardManager.instance.IsAwardUnlocked(entry.awardID);

        if (isComplete) {
            // if it's not already active show the 'complete' icon otherwise do nothing
            if (!unlockedObj.activeSelf) {
                Transform unlockedTrans = unlockedObj.transform;
                unlockedTrans.localScale = Vector3.zero;
                unlockedObj.SetActive(true);
                // The delay equals the shrink duration, so the shown icon starts growing just as
                // the hidden one finishes shrinking.
                Go.to(unlockedTrans, _activeScaleUp, new GoTweenConfig().scale(1f).setEaseType(GoEaseType.BackOut).setDelay(_lockedScaledDown));
            }

            if (lockedObj.activeSelf) {
                Transform lockedTrans = lockedObj.transform;

                // Resetting scale to one first gives the shrink tween a known starting size.
                lockedTrans.localScale = Vector3.one;
                Go.to(lockedTrans, _lockedScaledDown, new GoTweenConfig().scale(0.01f).setEaseType(GoEaseType.BackIn)
                    .onComplete((AbstractGoTween tweeen) => {
                        lockedObj.SetActive(false);
                    }));
            }

        } else {
            if (unlockedObj.activeSelf) {
                Transform unlockedTrans = unlockedObj.transform;

                unlockedTrans.localScale = Vector3.one;
                Go.to(unlockedTrans, _lockedScaledDown, new GoTweenConfig().scale(0.01f).setEaseType(GoEaseType.BackIn)
                    .onComplete((AbstractGoTween tweeen) => {
                        unlockedObj.SetActive(false);
                    }));
                
            }


            if (!lockedObj.activeSelf) {
                Transform lockedTrans = lockedObj.transform;

                lockedTrans.localScale = Vector3.zero;
                lockedObj.SetActive(true);
                Go.to(lockedTrans, _activeScaleUp, new GoTweenConfig().scale(1f).setEaseType(GoEaseType.BackOut).setDelay(_lockedScaledDown));
            }
        }
    }

    private MedalViewEntry GetEntry(DifficultyMode.DMode mode) {
        switch (mode) {
            case DifficultyMode.DMode.Easy: return easy;
            case DifficultyMode.DMode.Normal: return normal;
            case DifficultyMode.DMode.Hard: return hard;

            // Any other mode falls back to the easy entry.
            default: return easy;
        }
    }
}
