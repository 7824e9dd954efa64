// Progress: lives and revive, checkpoints, medals and achievements, and the tutorial of the levels.
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Defined below; the game over prefab calls it after adding its own buttons, including the
	/// Difficulty child this method looks for.
	/// </summary>
	static partial void ProgressInGameOver(GameObject screen);

	/// <summary>
	/// Level registers a scene builder that, after the round's objects, calls
	/// ProgressInLevel("PointoniumMines") and so reaches the gauntlet branch there.
	/// </summary>
	static partial void RegisterProgress()
	{
		Level(Gauntlet, GameType.PointoniumMines);
		Engine.RegisterPrefab("Progress/Checkpoint", () =>
		{
			GameObject go = new GameObject("Checkpoint");
			go.AddComponent<Checkpoint>();
			// Unity sends trigger events only when a rigidbody is involved; kinematic keeps
			// physics from moving the checkpoint.
			Trigger(go, 0.5f);
			go.AddComponent<Rigidbody>().isKinematic = true;
			return go;
		});
		// The tutorial's dud bomb: the player defeats it by touching it, as its state machine says.
		Engine.RegisterPrefab("Progress/Dud", () =>
		{
			GameObject dud = new GameObject("Dud");
			dud.transform.position = new Vector3(0, 1.5f, 0);
			// DefeatOnTouch is the FSM's only action and runs every update until the player comes
			// close.
			dud.AddComponent<PlayMakerFSM>().actions.Add(new DefeatOnTouch());
			return dud;
		});
		// The revive bonus's pop-outs, one for each ring.
		foreach (string percent in new[] { "10", "20", "30" })
		{
			// The text is built outside the lambda so each prefab keeps its own; for "20" that is
			// Progress/Bonus20 showing "+20% revive bonus".
			string text = "+" + percent + "% revive bonus";
			Engine.RegisterPrefab("Progress/Bonus" + percent, () =>
			{
				GameObject popOut = DestroyAfter(new GameObject("ReviveBonusPopOut"), 1.5f);
				Label(popOut, "BonusPopOut", text);
				return popOut;
			});
		}
		Engine.RegisterPrefab("GameUI/UI_MedalSlammerScreen", () =>
		{
			GameObject screen = Screen("UI_MedalSlammerScreen", true);
			MedalSlammerScreen slammer = screen.AddComponent<MedalSlammerScreen>();
			slammer.finishedPosition = Child(screen, "FinishedSlot").transform;
			slammer.pointoniumPosition = Child(screen, "PointoniumSlot").transform;
			slammer.firstTryPosition = Child(screen, "FirstTrySlot").transform;
			slammer.finishedMedal = Label(screen, "NewMedal", "New medal: level finished").gameObject;
			slammer.pointoniumMedal = Label(screen, "NewMedal", "New medal: Pointonium collector").gameObject;
			slammer.firstTryMedal = Label(screen, "NewMedal", "New medal: first try").gameObject;
			// All three medal labels share the name NewMedal and start hidden, so only the field
			// holding each one tells them apart.
			foreach (GameObject medal in new[] { slammer.finishedMedal, slammer.pointoniumMedal, slammer.firstTryMedal }) medal.SetActive(false);
			// The tweener sits on the Medal child, tweens for 0.5 s after a 0.5 s delay, and
			// points back to its screen.
			MedalSlammerTweener tweener = Child(screen, "Medal").AddComponent<MedalSlammerTweener>();
			tweener.tweenTime = 0.5f;
			tweener.delay = 0.5f;
			tweener.parentScreen = slammer;
			return screen;
		});
	}

	// A level of the gauntlet kind: lives by difficulty, a revival target, checkpoints and medals.
	public const string Gauntlet = "PointoniumMines";

	// Every level keeps the achievement triggers; the tutorial level (Lockdown) its tutorial.
	static partial void ProgressInLevel(string level)
	{
		// Player and HUD are found by tag and name, which relies on the level builder having
		// created both before this call.
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		player.AddComponent<CantTouchThisTrigger>();
		GameObject achievements = new GameObject("Achievements");
		// The six achievement triggers go on one shared object in every level, not only in the
		// gauntlet.
		foreach (System.Type trigger in new[] { typeof(LiveAndLetLiveTrigger), typeof(MinuteManTrigger), typeof(YOLOTrigger), typeof(ThreesCompanyTrigger), typeof(SorceryTrigger), typeof(WeaponOfChoiceTrigger) })
			achievements.AddComponent(trigger);
		GameObject hud = GameObject.Find("HUD");
		if (level == "Lockdown")
		{
			// Only Lockdown gets the tutorial; its hint and done labels sit under the HUD and
			// start hidden.
			EmptyArenaTrigger tutorial = new GameObject("Tutorial").AddComponent<EmptyArenaTrigger>();
			tutorial.dudPrefab = Engine.Prefab("Progress/Dud");
			tutorial.tutorial = Label(hud, "TutorialHint", "Touch the dud bomb to defuse it").gameObject;
			tutorial.endTutorial = Label(hud, "TutorialDone", "Tutorial complete").gameObject;
			tutorial.tutorial.SetActive(false);
			tutorial.endTutorial.SetActive(false);
		}
		// Everything below applies only to the gauntlet level.
		if (level != Gauntlet) return;

		GameObject controller = GameObject.FindGameObjectWithTag("GameController");
		controller.AddComponent<GauntletAwardListener>();
		CheckpointMonitor monitor = Child(controller, "CheckpointMonitor").AddComponent<CheckpointMonitor>();
		// Two, matching the two checkpoint gates of the run from the start.
		monitor.checkpointsInLevel = 2;
		controller.AddComponent<DifficultyModeSetup>();
		player.AddComponent<PlayerColliderControl>();

		// The revival target below the centre: its revive sequence brings in the target (the revive
		// stage's, or after a revive the 30 percent one); the bonus sequence follows a revive.
		RevivalTarget target = new GameObject("RevivalTarget").AddComponent<RevivalTarget>();
		// The revive sequence plays TargetIn once, then loops TargetPulse. Both target labels are
		// its children, so they stay hidden while the sequence object is inactive.
		target.transform.position = new Vector3(0, -1.5f, 0);
		target.reviveSequencer = Sequencer(target.gameObject, "Revive", "Steer into the target to revive", "TargetIn", "TargetPulse");
		target.reviveTarget = Label(target.reviveSequencer, "ReviveTarget", "Revive target at (0, -1.5)").gameObject;
		target.bonusTarget = Label(target.reviveSequencer, "BonusTarget", "Bonus target at (0, -1.5): 30% in the bullseye").gameObject;
		target.bonusTarget.SetActive(false);
		target.bonusSequencer = Sequencer(target.gameObject, "ReviveBonus", "Revive bonus!", "BonusIn", "BonusGlow");
		target.bonus10Prefab = Engine.Prefab("Progress/Bonus10");
		target.bonus20Prefab = Engine.Prefab("Progress/Bonus20");
		target.bonus30Prefab = Engine.Prefab("Progress/Bonus30");
		// The player control gets the target and a reviveDelay of 5 seconds.
		player.GetComponent<PlayerControl>().revivalTarget = target;
		player.GetComponent<PlayerControl>().reviveDelay = 5.0f;

		// The checkpoints come on a timer of their own, alongside the waves: the first, then the
		// finish; a run from the first checkpoint has only the finish ahead.
		StartingPrefabSelector selector = new GameObject("LevelStart").AddComponent<StartingPrefabSelector>();
		// The start run gets two checkpoint gates and the checkpoint run one; both spawners start
		// inactive.
		selector.startingInstance = CheckpointSpawner(selector.gameObject, "FromStart", 2);
		selector.checkpointInstance = CheckpointSpawner(selector.gameObject, "FromCheckpoint", 1);

		GauntletLivesHUD lives = Child(hud, "Lives").AddComponent<GauntletLivesHUD>();
		lives.liveIcons = new List<GameObject>();
		lives.emptyIcons = new List<GameObject>();
		// Five slots, Life0 to Life4, each paired by index with Empty0 to Empty4; only the live
		// icons get a sprite and its colour component.
		for (int i = 0; i < 5; i++)
		{
			GameObject icon = Child(lives.gameObject, "Life" + i);
			Child(icon, "Sprite").AddComponent<UISprite>().gameObject.AddComponent<UISpriteColor>();
			lives.liveIcons.Add(icon);
			lives.emptyIcons.Add(Child(lives.gameObject, "Empty" + i));
		}
	}

	// A sequence off until shown: its clip plays once, then the loop repeats until it is switched off.
	static GameObject Sequencer(GameObject parent, string name, string text, string intro, string loop)
	{
		GameObject go = Label(parent, name, text).gameObject;
		Animation anim = go.AddComponent<Animation>();
		AnimationGatedSequencer sequencer = go.AddComponent<AnimationGatedSequencer>();
		sequencer.initialDelay = 0;
		sequencer.gateList = new List<AnimationGatedSequencer.AnimationGate>();
		foreach (string clipName in new[] { intro, loop })
		{
			AnimationClip clip = new AnimationClip();
			clip.name = clipName;
			clip.length = 0.5f;
			// Intro and loop are told apart by name: the loop clip gets Loop wrap and 1000 plays,
			// the intro Once and 1 play. For TargetIn and TargetPulse that means TargetIn once,
			// then TargetPulse.
			clip.wrapMode = clipName == loop ? WrapMode.Loop : WrapMode.Once;
			anim.AddClip(clip, clipName);
			AnimationGatedSequencer.AnimationGate gate = new AnimationGatedSequencer.AnimationGate();
			gate.animationComponent = anim;
			gate.playCount = clipName == loop ? 1000 : 1;
			gate.loopList = true;
			AnimationGatedSequencer.AnimDataEntry entry = new AnimationGatedSequencer.AnimDataEntry();
			entry.animation = clipName;
			entry.stopOnAdvance = true;
			entry.delayTilNextAnimation = 0.5f;
			gate.animationList = new List<AnimationGatedSequencer.AnimDataEntry> { entry };
			sequencer.gateList.Add(gate);
		}
		go.SetActive(false);
		return go;
	}

	static GameObject CheckpointSpawner(GameObject parent, string name, int checkpoints)
	{
		GameObject go = Child(parent, name);
		// Only the label depends on the count: 2 gives the run from the start, any other count the
		// run from the checkpoint.
		Label(go, "Run", checkpoints == 2 ? "Run from the start" : "Run from the checkpoint");
		SpawnerComponent spawner = go.AddComponent<SpawnerComponent>();
		spawner.initialDelay = 8.0f;
		spawner.gateList = new List<SpawnerComponent.SpawnerGate>();
		for (int i = 0; i < checkpoints; i++)
		{
			// With 2 checkpoints the gates get delays of 10 s and 1000 s; with 1, the only gate
			// gets 1000 s. Each gate spawns one checkpoint, is not looped, and is marked as a
			// checkpoint gate.
			SpawnerComponent.SpawnerGate gate = SpawnerGate(1, false, i < checkpoints - 1 ? 10.0f : 1000.0f, "Progress/Checkpoint");
			gate.checkpointGate = true;
			spawner.gateList.Add(gate);
		}
		go.SetActive(false);
		return go;
	}

	// The game over screen's progress: the new medals slammed in, each medal of the level at the
	// chosen difficulty, the medal count and the checkpoints reached.
	static partial void ProgressInGameOver(GameObject screen)
	{
		GameOverCycleDifficultyButton cycle = null;
		// Scans only direct children for Difficulty; if several match, the last one wins, and one
		// must exist for the next line.
		foreach (Transform child in screen.transform)
			if (child.name == "Difficulty") cycle = child.GetComponent<GameOverCycleDifficultyButton>();
		screen.AddComponent<NewMedalUnlockListener>().difficultyButton = cycle.gameObject.AddComponent<UIButton>();
		// One viewer per AwardType value, on a child named after the type plus "Medal", with
		// locked and won labels; the won one starts hidden.
		foreach (AwardType type in System.Enum.GetValues(typeof(AwardType)))
		{
			GameOverMedalViewer viewer = Child(screen, type + "Medal").AddComponent<GameOverMedalViewer>();
			viewer.awardType = type;
			viewer.difficultyButton = cycle;
			viewer.lockedObj = Label(viewer.gameObject, type + "Locked", type + ": locked").gameObject;
			viewer.unlockedObj = Label(viewer.gameObject, type + "Won", type + ": won").gameObject;
			viewer.unlockedObj.SetActive(false);
			viewer.levels = new List<GameOverMedalViewer.LevelMedalsEntry>();
			foreach (GameType level in System.Enum.GetValues(typeof(GameType)))
			{
				GameOverMedalViewer.LevelMedalsEntry entry = new GameOverMedalViewer.LevelMedalsEntry();
				entry.level = level;
				// Award IDs step by nine from level to level, with easy, normal and hard three
				// apart. Level value 1 and type value 2 give 11, 14 and 17.
				int first = (int)level * 9 + (int)type;
				entry.easy = new GameOverMedalViewer.MedalViewEntry { awardID = first };
				entry.normal = new GameOverMedalViewer.MedalViewEntry { awardID = first + 3 };
				entry.hard = new GameOverMedalViewer.MedalViewEntry { awardID = first + 6 };
				viewer.levels.Add(entry);
			}
		}
		Label(screen, "MedalCount", "").gameObject.AddComponent<TotalAwardsCountLabel>().gameType = GameType.PointoniumMines;

		CheckpointViewer progress = Child(screen, "Progress").AddComponent<CheckpointViewer>();
		progress.finishedBanner = Label(progress.gameObject, "Finished", "Level finished!").gameObject;
		progress.gameOverBanner = Label(progress.gameObject, "NotFinished", "Checkpoints reached").gameObject;
		progress.playerIcon = Label(progress.gameObject, "You", "You").gameObject;
		progress.fillBar = Child(progress.gameObject, "Bar").AddComponent<UIFilledSprite>();
		progress.checkpoints = new List<GameObject>();
		foreach (string marker in new[] { "Start", "Checkpoint", "Finish" })
			progress.checkpoints.Add(Label(progress.gameObject, marker, marker).gameObject);
		// Fill values match the markers by index: Start 0, Checkpoint 0.5, Finish 1.
		progress.barFillValues = new List<float> { 0, 0.5f, 1 };
		// Every child of the progress view starts hidden: banners, player icon, bar and markers.
		foreach (Transform child in progress.transform)
			child.gameObject.SetActive(false);
	}

	// The dud's state machine: defeated when the player touches it.
	class DefeatOnTouch : FsmStateAction
	{
		public override void OnUpdate()
		{
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			// A touch is a distance of at most 0.5 units, so exactly 0.5 counts. A player at (0,
			// 1.2, 0) is 0.3 from the dud at (0, 1.5, 0) and defeats it. With no player, it waits.
			if (player == null || (player.transform.position - Owner.transform.position).magnitude > 0.5f) return;
			Messenger.Invoke("dotBombDefeated");
			Object.Destroy(Owner);
			Finish();
		}
	}
}
