using UnityEngine;
using Xunit;

// The rules under issue 4's jobs: the Classic choice (J3), checkpoint progress
// per level and difficulty, and medal counts.
public class Round4bTest : GameTest
{
	[Fact]
	public void ClassicLoadsTheTutorialUntilItIsDoneThenClassic()
	{
		ClassicButton button = new GameObject("Classic").AddComponent<ClassicButton>();
		button.SendMessage("OnClick");
		Assert.Equal("Lockdown", UIState.Instance.LevelToLoad);
		PlayerPrefs.SetInt("tutcomplete", 1);
		Run(1.5f);
		button.SendMessage("OnClick");
		Assert.Equal("Classic", UIState.Instance.LevelToLoad);
	}

	[Fact]
	public void ClearedCheckpointsAreSavedAndPlaceTheNextStartAtTheirDifficulty()
	{
		CheckpointTag tag = CheckpointTag.CHECKPOINT;
		int count = -1;
		Callback<CheckpointTag, int> onLoad = (t, c) => { tag = t; count = c; };
		Messenger<CheckpointTag, int>.AddListener(StartingPrefabSelector.MSG_ONLOADEDLEVEL, onLoad);
		Engine.RegisterScene("Gauntlet", () =>
		{
			GameObject gc = new GameObject("GameController");
			gc.AddComponent<DifficultyModeSetup>();
			gc.AddComponent<CheckpointMonitor>().checkpointsInLevel = 2;
		});
		Engine.LoadLevel("Gauntlet");
		Run(0.1f);
		Assert.Equal(CheckpointTag.STARTPOS, tag);
		CheckpointMonitor monitor = GameObject.Find("GameController").GetComponent<DifficultyModeSetup>().currentMonitor;
		Messenger.Invoke(CheckpointMonitor.MSG_CHECKPOINT_CLEARED);
		Assert.False(monitor.Finished);
		Messenger.Invoke(CheckpointMonitor.MSG_CHECKPOINT_CLEARED);
		Assert.True(monitor.Finished);

		Engine.LoadLevel("Gauntlet");
		Run(0.1f);
		Assert.Equal(CheckpointTag.CHECKPOINT, tag);
		Assert.Equal(2, count);
		Assert.Equal(0, CheckpointProgressData.GetData("Gauntlet", DifficultyMode.DMode.Hard).checkpointCount);
		CheckpointMonitor.ClearCheckpointData("Gauntlet");
		Assert.Equal(0, CheckpointProgressData.GetData("Gauntlet", DifficultyMode.DMode.Normal).checkpointCount);
		Messenger<CheckpointTag, int>.RemoveListener(StartingPrefabSelector.MSG_ONLOADEDLEVEL, onLoad);
	}

	[Fact]
	public void AMedalUnlocksOnceCountsForItsLevelAndIsNewUntilViewed()
	{
		AwardManager awards = AwardManager.instance;
		awards.UnlockAward(GameType.PointoniumMines, DifficultyMode.DMode.Hard, AwardType.FirstTry);
		awards.UnlockAward(GameType.PointoniumMines, DifficultyMode.DMode.Hard, AwardType.FirstTry);
		int id = (1 * 3 + 2) * 3 + 2;
		Assert.Equal(new[] { id }, awards.GetAwardsUnlockedThisSession());
		Assert.True(awards.IsAwardUnlocked(id));
		Assert.Equal(1, awards.GetTotalUnlockedAwards());
		Assert.Equal(0, awards.GetTotalUnlockedAwards(GameType.Lockdown));
		Assert.Equal("1/9", awards.GetTotalUnlockedAwards(GameType.PointoniumMines) + "/" + awards.GetTotalAwards(GameType.PointoniumMines));
		awards.GetAwardDataForID(id).MarkAsViewed();
		Assert.Empty(awards.GetAwardsUnlockedThisSession());
		awards.ResetAllAwards();
		Assert.Equal(0, awards.GetTotalUnlockedAwards());
	}
}
