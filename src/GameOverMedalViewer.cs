/*
 * Shows a locked or unlocked medal for the current level at the difficulty chosen on the game-over
 * cycle button. Init runs on the first Update, and each "GameOverDifficultyCycled" message
 * re-checks the award with an animated swap. When the slammer screen finishes with a matching
 * awardType, the view snaps to its state without animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameOverMedalViewer : MonoBehaviour {
	public GameObject lockedObj;
	public GameObject unlockedObj;
  public GameOverCycleDifficultyButton difficultyButton;

	public AwardType awardType;
	
	public List<LevelMedalsEntry> levels;

	float _activeScaleUp = .3f;
	float _lockedScaledDown = .2f;

  [HideInInspector]
	public bool hideOnFirstCycle;

	bool _inited = false;

  [System.Serializable]
	public class MedalViewEntry{
		public int awardID;
	}
  [System.Serializable]
	public class LevelMedalsEntry{
    public GameType level;
		public MedalViewEntry easy;
		public MedalViewEntry normal;
		public MedalViewEntry hard;

		/// <summary>
		/// The check compares against the easy, normal and hard award IDs in that order.
		/// </summary>
		public bool ContainsID (int id)
		{
			if(easy.awardID == id)
				return true;
			else if(normal.awardID == id)
				return true;
			else if(hard.awardID == id)
				return true;
			return false;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
	}

	void Init()
	{
		OnDifficultyUpdate();
		_inited = true;
	}	

	void OnEnable()
	{
		Messenger.AddListener("GameOverDifficultyCycled",OnDifficultyUpdate);
		Messenger<AwardType>.AddListener(MedalSlammerScreen.MSG_FINISHED_SLAM, OnFinishedSlam);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("GameOverDifficultyCycled",OnDifficultyUpdate);
		Messenger<AwardType>.RemoveListener(MedalSlammerScreen.MSG_FINISHED_SLAM, OnFinishedSlam);
	}	
	
	// Update is called once per frame
	void Update () {
		if(!_inited)
			Init();
	}

	void OnFinishedSlam(AwardType award){
		if(award == awardType){
			ShowMedalStatus(false);
		}
	}
	
	/// <summary>
	/// The flag is cleared after the first draw, so only that draw can hide an unlocked medal.
	/// </summary>
	void OnDifficultyUpdate(){
		ShowMedalStatus(true);
    hideOnFirstCycle = false;
	}

	void ShowMedalStatus(bool animated){
		MedalViewEntry entry = GetEntry(difficultyButton.GetCurrentDifficulty());
    if (entry == null) {
      return;
    }

    bool unlocked = AwardManager.instance.IsAwardUnlocked(entry.awardID);

    // In the animated swap, the outgoing object shrinks to 0.01 over 0.2 s and is then
    // deactivated. The incoming object grows from zero to full size over 0.3 s after a 0.2 s
    // delay, so the swap ends at about 0.5 s.
    if(unlocked && !hideOnFirstCycle){
			//if it was already shown, nothing to do
			if(unlockedObj.activeSelf == false){
				Transform unlockedTrans = unlockedObj.transform;
				if(animated){
					unlockedTrans.localScale = Vector3.zero;

					unlockedObj.SetActive(true);
					Go.to(unlockedTrans,_activeScaleUp, new GoTweenConfig().scale(1).setEaseType(GoEaseType.BackOut).setDelay(_lockedScaledDown));
				}else{
					unlockedTrans.localScale = Vector3.one;
					unlockedObj.SetActive(true);
				}
			}

			if(lockedObj.activeSelf){
				Transform lockedTrans = lockedObj.transform;
				if(animated){
					lockedTrans.localScale = Vector3.one;
					Go.to(lockedTrans,_lockedScaledDown, new GoTweenConfig().scale(.01f).setEaseType(GoEaseType.BackIn).onComplete(delegate(AbstractGoTween tweeen){
						lockedObj.SetActive(false);
					}));
				}else{
					lockedTrans.localScale = new Vector3(.01f,.01f,.01f);
					lockedObj.SetActive(false);
				}
			}
		}else{
			if(unlockedObj.activeSelf){
				Transform unlockedTrans = unlockedObj.transform;
				if(animated){
					unlockedTrans.localScale = Vector3.one;
					Go.to(unlockedTrans,_lockedScaledDown, new GoTweenConfig().scale(.01f).setEaseType(GoEaseType.BackIn).onComplete(delegate(AbstractGoTween tweeen){
						unlockedObj.SetActive(false);
					}));
				}else{
					unlockedTrans.localScale = new Vector3(.01f,.01f,.01f);
					unlockedObj.SetActive(false);
				}
			}

			if(lockedObj.activeSelf == false){
				Transform lockedTrans = lockedObj.transform;
				if(animated){
					lockedTrans.localScale = Vector3.zero;
					lockedObj.SetActive(true);
					Go.to(lockedTrans,_activeScaleUp, new GoTweenConfig().scale(1).setEaseType(GoEaseType.BackOut).setDelay(_lockedScaledDown));
				}else{
					lockedTrans.localScale = Vector3.one;
					lockedObj.SetActive(true);
				}
			}
		}
	}

	MedalViewEntry GetEntry(DifficultyMode.DMode mode){
    GameType lvl = GameFlowControl.CurrentGameType;
    // Entries are matched by GameFlowControl.CurrentGameType, not by the loaded scene. When no
    // entry matches, GetEntry returns null and ShowMedalStatus leaves the view unchanged.
    LevelMedalsEntry entry = levels.Find(x => x.level == lvl);
		//level progress found and entry found
		if(entry != null){
			switch(mode){
			case DifficultyMode.DMode.Easy:
				return entry.easy;
			case DifficultyMode.DMode.Normal:
				return entry.normal;
			case DifficultyMode.DMode.Hard:
				return entry.hard;
			}
			//no match, easy is fallback
			return entry.easy;
		}
		return null;
	}

	/// <summary>
	/// This returns true if any given ID belongs to any level's entries. An empty list gives false.
	/// </summary>
	public bool ContainsID(List<int> ids){
		foreach(int id in ids){
			int index = levels.FindIndex(x=>x.ContainsID(id));
			if(index >= 0)
				return true;
		}
		return false;
	}
}
