// The menus: the main menu's carousel and the screens its buttons open (settings, help, credits, dialogs).
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// The news feed that the main menu's loader reads: a file on this machine.
	public static string NewsFeed = "news.rss";

	/// <summary>
	/// The order of modes fixes indexes used later in MainMenu: panels[0] gets the news, panels[2]
	/// the level select button, listeners[3] the Brimstone purchase, panels[4] the extras, and
	/// carousel children 0 and 1 the Classic and CodeRed buttons; five entries also give the
	/// 72-degree spacing.
	/// </summary>
	static readonly string[] modes = { "Classic", "CodeRed", "Gauntlet", "Brimstone", "Extras" };

	/// <summary>
	/// Each screen is registered as a factory under a GameUI path, so nothing is built until that
	/// factory is invoked.
	/// </summary>
	static partial void RegisterMenus()
	{
		Engine.RegisterPrefab("GameUI/UI_MainMenu", MainMenu);
		Engine.RegisterPrefab("GameUI/UI_Settings", () =>
		{
			GameObject screen = Screen("UI_Settings", false);
			Label(screen, "Title", "SETTINGS");
			screen.AddComponent<UIPanel>();
			// Both fade directions are on: the in-fade's start and the out-fade's end share alpha
			// 0, and each lasts 0.4 seconds.
			WidgetAlphaTransition fade = screen.AddComponent<WidgetAlphaTransition>();
			fade.transitionInEnabled = fade.transitionOutEnabled = true;
			fade.alphaInStart = fade.alphaOutEnd = 0f;
			fade.alphaInTime = fade.alphaOutTime = 0.4f;
			AudioVolumeSetup setup = screen.AddComponent<AudioVolumeSetup>();
			// Each slider's receiver is the screen object, so its named function has to exist on a
			// component there; AudioVolumeSetup, added just above, is on that object.
			setup.sfxSlider = Slider(screen, "SfxSlider", screen, "SFXVolumeChanged");
			setup.musicSlider = Slider(screen, "MusicSlider", screen, "MusicVolumeChanged");
			foreach (UISlider slider in new[] { setup.sfxSlider, setup.musicSlider })
			{
				WidgetScaleTransition grow = slider.gameObject.AddComponent<WidgetScaleTransition>();
				grow.transitionInEnabled = grow.transitionOutEnabled = grow.initializeAtStartScale = true;
				// The sliders grow from and shrink to 1% of their size in x and y; z stays 1, so
				// that axis never collapses to zero.
				grow.transInStartScale = grow.transOutEndScale = new Vector3(0.01f, 0.01f, 1f);
				grow.scaleInTime = grow.scaleOutTime = 0.3f;
			}
			screen.AddComponent<AudioSettingsToggler>();
			// These buttons fire the AudioSettingsToggler message constants through Messenger, so
			// the toggling goes by event name rather than through a reference to the toggler.
			Add<MessengerButton>(screen, "SfxToggle").message = AudioSettingsToggler.MSG_TOGGLE_SFX;
			Add<MessengerButton>(screen, "MusicToggle").message = AudioSettingsToggler.MSG_TOGGLE_MUSIC;
			Back(screen);
			return screen;
		});
		Engine.RegisterPrefab("GameUI/UI_Sensitivity", () =>
		{
			GameObject screen = Screen("UI_Sensitivity", false);
			Label(screen, "Title", "TILT SENSITIVITY");
			// No receiver or function is given, so the slider itself sends nothing; the two
			// buttons below read this same slider instance instead.
			UISlider slider = Slider(screen, "SensitivitySlider", null, null);
			slider.gameObject.AddComponent<SensitivitySetter>();
			Add<SetSensitivityButton>(screen, "SetSensitivity").slider = slider;
			Add<UseDefaultSensitivityButton>(screen, "DefaultSensitivity").slider = slider;
			WidgetTransition rise = slider.gameObject.AddComponent<WidgetTransition>();
			rise.transInPositionEnabled = rise.transOutPositionEnabled = true;
			rise.transInStartPosition = rise.transOutEndPosition = new Vector3(0f, -300f, 0f);
			rise.positionInTime = 0.4f;
			rise.positionOutTime = 0.3f;
			Back(screen);
			return screen;
		});
		Engine.RegisterPrefab("GameUI/UI_Help", () =>
		{
			GameObject screen = Screen("UI_Help", false);
			HelpPanelsHandler handler = screen.AddComponent<HelpPanelsHandler>();
			handler.panels = new List<GameObject>();
			string[] pages = { "Tilt to steer the ship.", "Pick-ups arm your weapons.", "Chain kills for combos." };
			// Panel i and tab i are made in the same pass, so each tab's panelIndex names the list
			// slot that holds its own page: tab 2 shows "Chain kills for combos.".
			for (int i = 0; i < pages.Length; i++)
			{
				handler.panels.Add(Label(screen, "HelpPanel" + i, pages[i]).gameObject);
				HelpShowPanelButton tab = Add<HelpShowPanelButton>(screen, "HelpTab" + i);
				tab.panelIndex = i;
				WidgetRotationTransition turn = tab.gameObject.AddComponent<WidgetRotationTransition>();
				turn.transitionInEnabled = turn.transitionOutEnabled = true;
				turn.transInStartRotation = new Vector3(0f, 0f, 90f);
				turn.transOutEndRotation = new Vector3(0f, 0f, -90f);
				turn.rotationInTime = turn.rotationOutTime = 0.3f;
			}
			Back(screen);
			return screen;
		});
		Engine.RegisterPrefab("GameUI/UI_Credits", () =>
		{
			GameObject screen = Screen("UI_Credits", false);
			UIPanel panel = Add<UIPanel>(screen, "CreditsPanel");
			// NGUI's clip range is centre x, centre y, width and height, so this gives a 600 by
			// 400 window centred on the panel; the pages below sit 600 apart, one window width
			// each.
			panel.clipRange = new Vector4(0f, 0f, 600f, 400f);
			panel.gameObject.AddComponent<HoldUIPanelClipping>();
			Animation clips = panel.gameObject.AddComponent<Animation>();
			// The animation does not play on its own, and the two canned clips are added under the
			// same names they carry, so they can be played by those names.
			clips.playAutomatically = false;
			WidgetCannedTransition canned = panel.gameObject.AddComponent<WidgetCannedTransition>();
			canned.transitionInEnabled = canned.transitionOutEnabled = true;
			canned.transInAnim = new AnimationClip { name = "CreditsIn", length = 0.5f };
			canned.transOutAnim = new AnimationClip { name = "CreditsOut", length = 0.3f };
			clips.AddClip(canned.transInAnim, "CreditsIn");
			clips.AddClip(canned.transOutAnim, "CreditsOut");
			GameObject list = Child(panel.gameObject, "CreditsList");
			UICenterOnChild center = list.AddComponent<UICenterOnChild>();
			string[] pages = { "Design", "Code", "Music" };
			for (int i = 0; i < pages.Length; i++)
			{
				UILabel page = Label(list, "Credits" + pages[i], pages[i] + " credits");
				// Page i sits at x = 600 × i: Design at 0, Code at 600, Music at 1200.
				page.transform.localPosition = new Vector3(600f * i, 0f, 0f);
				PageSelector dot = Add<PageSelector>(screen, "Dot" + i);
				dot.gameObject.AddComponent<UISprite>();
				dot.centerManager = center;
				dot.targetPage = page.gameObject;
				// Each dot both selects and recentres: PageSelector and CenterLevelSelectOnClick
				// share the one UICenterOnChild and point at the same page.
				CenterLevelSelectOnClick turn = dot.gameObject.AddComponent<CenterLevelSelectOnClick>();
				turn.centerComponent = center;
				turn.target = page.transform;
			}
			// GetChild(1) picks by order; with the three pages added to the list in order, it is
			// the Code page, and an earlier child added to the list would shift it.
			list.AddComponent<HelpMenuIntro>().targetPage = list.transform.GetChild(1).gameObject;
			Add<AutoScroller>(screen, "CreditsScroll").scrollSpeed = 0.01f;
			Back(screen);
			return screen;
		});
		Engine.RegisterPrefab("GameUI/UI_Records", () =>
		{
			GameObject screen = Screen("UI_Records", false);
			RecordsView view = screen.AddComponent<RecordsView>();
			view.gamesPlayedLabel = Label(screen, "GamesPlayed", "");
			view.timePlayedLabel = Label(screen, "TimePlayed", "");
			Child(screen, "ShowLeaderboards").AddComponent<RecordsShowLeaderboardButton>();
			// Records uses its own exit button in place of Back, with the same GameScreen lookup.
			Add<GenericExitButton>(screen, "Back").screen = screen.GetComponent<GameScreen>();
			CascadeTransitionIn cascade = Add<CascadeTransitionIn>(screen, "Cascade");
			cascade.initialDelay = cascade.gapDelay = 0.1f;
			cascade.animationName = "RowIn";
			// Screen child 2 is taken by position: after the two labels it is ShowLeaderboards
			// only while the screen has no children made before them.
			cascade._cascadedObjects = new List<GameObject> { view.gamesPlayedLabel.gameObject, view.timePlayedLabel.gameObject, screen.transform.GetChild(2).gameObject };
			// Every cascaded row gets a 0.3-second clip named RowIn, the same name the cascade is
			// told to play; the rows are given a 0.1-second initial delay and a 0.1-second gap.
			foreach (GameObject row in cascade._cascadedObjects)
				Clips(row, ("RowIn", 0.3f));
			return screen;
		});
		// The scores submitted to the Lockdown board at Normal, read back through the sign-in service.
		Engine.RegisterPrefab("GameUI/UI_Leaderboards", () =>
		{
			GameObject screen = Screen("UI_Leaderboards", false);
			// The service's object, tagged as the game finds it.
			Child(screen, "SocialGamingManager").AddComponent<SocialGamingManager>().tag = "socialGamingManager";
			GameObject board = Child(screen, "Board");
			board.AddComponent<WidgetBaseTransition>();
			LeaderboardView view = board.AddComponent<LeaderboardView>();
			view.rungLabels = new List<UILabel>();
			view.scoreLabels = new List<UILabel>();
			// Rung and score labels are added in pairs, so index i of each list belongs to the
			// same one of the five rows.
			for (int i = 0; i < 5; i++)
			{
				view.rungLabels.Add(Label(board, "Rung" + i, ""));
				view.scoreLabels.Add(Label(board, "Score" + i, ""));
			}
			LeaderboardLoaderHelper loading = Label(screen, "Loading", "Loading...").gameObject.AddComponent<LeaderboardLoaderHelper>();
			loading.targetObject = board;
			// The model is read from Board after the transition and view are added; GetComponent
			// gives null if none of them put a LeaderboardModel there.
			loading.targetModel = board.GetComponent<LeaderboardModel>();
			Back(screen);
			return screen;
		});
		Engine.RegisterPrefab("GameUI/UI_LevelSelect", LevelSelect);
		// The holding positions, the sensitivity toggle and the start.
		Engine.RegisterPrefab("GameUI/UI_AssumeThePosition", () =>
		{
			GameObject screen = Screen("UI_AssumeThePosition", false);
			Label(screen, "Title", "ASSUME THE POSITION");
			ArrowSelection arrow = Add<ArrowSelection>(screen, "Arrow");
			string[] names = { "regular", "topdown", "custom" };
			for (int i = 0; i < names.Length; i++)
			{
				GameObject button = Child(screen, names[i]);
				button.transform.localPosition = new Vector3(-300f + 300f * i, 0f, 0f);
				// Indexes 0, 1 and 2 pick the regular, top-down and custom button classes, in the
				// order of names; the buttons sit at x -300, 0 and 300.
				if (i == 0) button.AddComponent<AssumePositionRegularButton>();
				else if (i == 1) button.AddComponent<AssumePositionTopDownButton>();
				else button.AddComponent<AssumePositionCustomButton>();
				// The mark shows the kept choice when the screen opens.
				GameObject mark = Child(button, names[i] + "Mark");
				button.AddComponent<AssumePositionAutoSelect>().autoSelectName = names[i];
				// NGUI treats checkboxes that share a radioButtonRoot as one group, so the three
				// choices exclude one another; GetComponent needs a UICheckbox already on the
				// button, or this throws.
				button.GetComponent<UICheckbox>().radioButtonRoot = screen.transform;
				HightlightObjectToggle highlight = button.AddComponent<HightlightObjectToggle>();
				highlight.buzzSaw = Child(mark, "BuzzSaw");
				highlight.onLabel = Label(mark, "Selected", "SELECTED " + names[i].ToUpper()).gameObject;
				highlight.onLabel.SetActive(false);
			}
			// The arrow's buttons are fetched by child order: after Title and Arrow, children 2, 3
			// and 4 are regular, topdown and custom, as long as the screen started with no
			// children.
			arrow.regularButton = screen.transform.GetChild(2).gameObject;
			arrow.topDownButton = screen.transform.GetChild(3).gameObject;
			arrow.customButton = screen.transform.GetChild(4).gameObject;
			Add<AssumePositionStartButton>(screen, "Start");
			CalibrationToggleButton toggle = Add<CalibrationToggleButton>(screen, "SensitivityToggle");
			toggle.buttonLabel = Label(toggle.gameObject, "SensitivityName", "");
			Back(screen);
			return screen;
		});
		Engine.RegisterPrefab("Menus/CalibrationPlayer", () =>
		{
			GameObject player = new GameObject("CalibrationPlayer");
			player.AddComponent<PlayerControlForCalibration>();
			return player;
		});
		Engine.RegisterPrefab("GameUI/UI_CustomCalibrationScreen", () =>
		{
			GameObject screen = Screen("UI_CustomCalibrationScreen", false);
			Label(screen, "Title", "HOLD THE DEVICE AS YOU PLAY, THEN TAP SET");
			CalibrationScreenLogic logic = screen.AddComponent<CalibrationScreenLogic>();
			logic.playerPrefab = Engine.Prefab("Menus/CalibrationPlayer");
			// Unlike the player prefab, the camera is a plain object made in the scene at the
			// moment this screen is built.
			logic.calibrationCameraPrefab = new GameObject("CalibrationCamera");
			Add<CalibrationSetButton>(screen, "SetCalibration").logic = logic;
			Back(screen);
			return screen;
		});
		Engine.RegisterPrefab("GameUI/UI_ConfirmRestart", () =>
		{
			GameObject screen = Confirm("UI_ConfirmRestart");
			UIScreenShakeTransition shake = screen.AddComponent<UIScreenShakeTransition>();
			shake.amount = 0.02f;
			shake.time = 0.2f;
			shake.delay = 0.1f;
			return screen;
		});
		Engine.RegisterPrefab("GameUI/UI_ConfirmIAP", () => Confirm("UI_ConfirmIAP"));
		Engine.RegisterPrefab("GameUI/UI_TutorialComplete", () =>
		{
			GameObject screen = Screen("UI_TutorialComplete", true);
			// The tutorial's end in MenusInLevel is what boots this screen, which carries a
			// 3-second delay for its loader.
			screen.AddComponent<LoadClassicOnDelay>().delay = 3f;
			return screen;
		});
		Engine.RegisterPrefab("GameUI/UI_Toast", () =>
		{
			GameObject screen = Screen("UI_Toast", true);
			AchievementToast toast = screen.AddComponent<AchievementToast>();
			toast.achievementName = Label(screen, "AchievementName", "");
			toast.shadowLabel = Label(screen, "AchievementShadow", "");
			return screen;
		});
		Engine.RegisterPrefab("GameUI/UI_ChallengeSent", () =>
		{
			GameObject screen = Screen("UI_ChallengeSent", true);
			screen.AddComponent<ChallengeMessage>().messageLabel = Label(screen, "ChallengeText", "");
			screen.AddComponent<TimedDismiss>().delay = 3f;
			return screen;
		});
	}

	// The carousel turns its mode items round a circle; the buttons of the item in front show.
	static GameObject MainMenu()
	{
		GameObject screen = Screen("UI_MainMenu", false);
		Label(screen, "Title", "MAIN MENU");
		UISprite banner = Add<UISprite>(screen, "TitleBanner");
		GoKitColorUISpriteTransitionComponent fade = banner.gameObject.AddComponent<GoKitColorUISpriteTransitionComponent>();
		// All four flags are set in one chained assignment; in and out both use white at alpha 0
		// as their far end, and each lasts 0.3 seconds.
		fade.transitionInEnabled = fade.transitionOutEnabled = fade.alphaOnly = fade.timeScaleIndependent = true;
		fade.inFrom = fade.outTo = new Color(1f, 1f, 1f, 0f);
		fade.inTime = fade.outTime = 0.3f;
		banner.gameObject.AddComponent<NGUIPixelPerfectHelper>();
		screen.AddComponent<UIPanel>();
		screen.AddComponent<AlphaUIPanelTweenHelper>().time = 0.5f;
		GameObject front = Child(screen, "Front");
		// Front marks the carousel's front point, 200 below the centre: the point item 0 starts on
		// and the reference every item's distance is measured from.
		front.transform.localPosition = new Vector3(0f, -200f, 0f);
		UICenterOnChildCircle ring = Child(screen, "Carousel").AddComponent<UICenterOnChildCircle>();
		screen.AddComponent<MenuItemEmitter>().childManager = ring;
		GameObject[] panels = new GameObject[modes.Length];
		MenuItemListener[] listeners = new MenuItemListener[modes.Length];
		for (int i = 0; i < modes.Length; i++)
		{
			GameObject item = Child(ring.gameObject, modes[i]);
			// Items are spread 72 degrees apart from -90: item 0 at (0, -200) and item 1 at -18
			// degrees, about (190, -62); five items close the circle at 360.
			float a = (-90f + 72f * i) * Mathf.Deg2Rad;
			item.transform.localPosition = new Vector3(Mathf.Cos(a), Mathf.Sin(a), 0f) * 200f;
			MenuItemFocuser focuser = item.AddComponent<MenuItemFocuser>();
			focuser.childManager = ring;
			focuser.targetItem = item;
			DistanceTweener distance = item.AddComponent<DistanceTweener>();
			distance.referenceObject = front;
			// 400 is the ring's diameter, the farthest two points on a radius-200 circle can be
			// apart, so it covers the span between any item and Front when the carousel is centred
			// on the screen's origin.
			distance.maxDistance = 400f;
			item.AddComponent<ScaleByDistanceTweener>().minScale = 0.6f;
			UISprite icon = Add<UISprite>(item, "Icon");
			icon.gameObject.AddComponent<ColorByDistanceTweener>();

			// The jewel is lit while its item is in front: a tap on a lit mode item starts the mode.
			JewelDimmer jewel = Add<JewelDimmer>(item, modes[i] + "Jewel");
			jewel.targetItem = item;
			// Only item 0 starts lit, matching it starting at Front's position.
			jewel.startDimmed = i > 0;
			jewel.dimTint = Color.grey;
			jewel.undimTint = Color.white;
			jewel.gameObject.AddComponent<JewelFocuser>().childManager = ring;

			// The chained assignment stores the panel in panels[i] and keeps it as buttons;
			// listeners[i] likewise keeps each listener for the DLC wiring below.
			GameObject buttons = panels[i] = Child(screen, modes[i] + "Buttons");
			MenuItemListener listener = listeners[i] = buttons.AddComponent<MenuItemListener>();
			listener.targetItem = item;
			// Only Brimstone's listener is flagged as DLC-locked; it is also the listener the
			// purchase data below enables.
			listener.dlcLocked = modes[i] == "Brimstone";
			buttons.AddComponent<WidgetBaseTransition>();
			Label(buttons, "ModeName", modes[i].ToUpper());
		}
		NewsCounter news = Add<NewsCounter>(panels[0], "News");
		// NewsFeed is a static field that is read here at build time, so a new value takes effect
		// on the next MainMenu built.
		news.gameObject.AddComponent<RSSLoader>().feedURL = NewsFeed;
		news.goToBlogOnClick = true;
		news.newsBubble = Child(news.gameObject, "NewsBubble");
		news.newsBubble.SetActive(false);
		news.newsBubble.AddComponent<WidgetBaseTransition>();
		Label(news.newsBubble, "NewsCount", "0");

		GameObject levelSelect = GoTo(panels[2], "LevelSelect", "UI_LevelSelect").gameObject;
		levelSelect.AddComponent<ButtonJiggle>();
		GameObjectToggler toggler = Add<GameObjectToggler>(panels[2], "LevelSelectToggler");
		toggler.ignoreTimescale = true;
		// The toggler ignores time scale and holds the level select button with a 0.3-second
		// delay; MainMenuUIFix is given both that button and the toggler.
		toggler.objects = new List<GameObjectEnablerHelper> { new GameObjectEnablerHelper { target = levelSelect, delay = 0.3f } };
		MainMenuUIFix fix = panels[2].AddComponent<MainMenuUIFix>();
		fix.button = levelSelect;
		fix.lvlSelectToggler = toggler.gameObject;

		// Carousel children are created in modes order, so child 0 is Classic and child 1 is
		// CodeRed.
		ring.transform.GetChild(0).gameObject.AddComponent<ClassicButton>();
		ring.transform.GetChild(1).gameObject.AddComponent<CodeRedButton>();

		DLCPurchaseListener dlc = screen.AddComponent<DLCPurchaseListener>();
		DLCPurchaseListener.DLCPurchaseFinishedData brimstone = new DLCPurchaseListener.DLCPurchaseFinishedData();
		brimstone.itemID = DLCConstants.DLC_BRIMSTONE;
		brimstone.lockSymbol = Label(screen, "BrimstoneLock", "LOCKED").gameObject;
		brimstone.upsellBladeToDelete = Label(screen, "BrimstoneUpsell", "Brimstone Pinball: get it in the store").gameObject;
		brimstone.menuListenerToEnable = listeners[3];
		dlc.items = new List<DLCPurchaseListener.DLCPurchaseFinishedData> { brimstone };
		BallInMenu(screen, brimstone, panels[3]);

		GameObject extras = panels[4];
		// Each of the six targets matches a screen registered in RegisterMenus as GameUI/UI_
		// followed by the same name.
		foreach (string name in new[] { "Settings", "Sensitivity", "Help", "Credits", "Records", "Leaderboards" })
			GoTo(extras, name, "UI_" + name);
		Add<GenericOpenURLButton>(extras, "Website").url = "http://example.com";
		Add<PlatformSpecificOpenURL>(extras, "RateUs").androidURL = "market://details?id=example";

		GameObject audio = Child(screen, "Audio");
		audio.AddComponent<VolumeSetter>();
		audio.AddComponent<AudioMuteBugFix>();
		audio.AddComponent<AudioCustomTimer>();
		screen.AddComponent<AchievementToastListener>();
		screen.AddComponent<ChallengeListener>();
		// The panels not in front start hidden, their listeners subscribed, as the carousel leaves them.
		for (int i = 1; i < panels.Length; i++) panels[i].AddComponent<StartHidden>();
		return screen;
	}

	// A list of levels centred one at a time; the one in front is the level the start button loads.
	static GameObject LevelSelect()
	{
		GameObject screen = Screen("UI_LevelSelect", false);
		UILabel title = Label(screen, "Title", "LEVEL SELECT");
		title.transform.localPosition = new Vector3(0f, 250f, 0f);
		WidgetPositionTransition drop = title.gameObject.AddComponent<WidgetPositionTransition>();
		drop.transitionInEnabled = drop.transitionOutEnabled = true;
		drop.transInStartPosition = drop.transOutEndPosition = new Vector3(0f, 400f, 0f);
		// Vector3 is a struct, so the title's current position, y 250, is copied here; moving the
		// title later does not change where the tween lands.
		drop.transInEndPosition = drop.transOutStartPosition = title.transform.localPosition;
		drop.positionInTime = 0.4f;
		drop.positionOutTime = 0.3f;
		GoKitFillSpriteTransitionComponent underline = Add<UIFilledSprite>(title.gameObject, "Underline").gameObject.AddComponent<GoKitFillSpriteTransitionComponent>();
		underline.transitionInEnabled = underline.transitionOutEnabled = true;
		// The underline fills from 0 to 1 on the way in and back to 0 on the way out, over 0.4 and
		// 0.3 seconds.
		underline._currentFill = 0f;
		underline.fillInTo = 1f;
		underline.fillOutTo = 0f;
		underline.inTime = 0.4f;
		underline.outTime = 0.3f;
		LevelSelectCycleDifficultyButton difficulty = Add<LevelSelectCycleDifficultyButton>(screen, "Difficulty");
		GoKitScaleTransitionComponent grow = difficulty.gameObject.AddComponent<GoKitScaleTransitionComponent>();
		grow.transitionInEnabled = grow.transitionOutEnabled = true;
		grow.reverseInScale = false;
		grow.scaleInFrom = grow.scaleOutTo = Vector3.zero;
		grow.inTime = grow.outTime = 0.3f;
		difficulty.buttonLabel = Label(difficulty.gameObject, "DifficultyName", "");
		// The cycling order is Easy, Normal, Hard; the medal, highscore and progress views below
		// read the current choice from this same button.
		difficulty.difficulties = new List<DifficultyMode.DMode> { DifficultyMode.DMode.Easy, DifficultyMode.DMode.Normal, DifficultyMode.DMode.Hard };

		UIPanel panel = Add<UIPanel>(screen, "LevelPanel");
		UICenterOnChild center = Child(panel.gameObject, "Levels").AddComponent<UICenterOnChild>();
		center.gameObject.AddComponent<CenterScalingListener>().center = center;
		LevelSelectListener listener = screen.AddComponent<LevelSelectListener>();
		listener.center = center;
		listener.permaLocked = new List<GameObject>();
		string[] levels = { "Lockdown", "PointoniumMines", "DotBotFortress" };
		for (int i = 0; i < levels.Length; i++)
		{
			GameObject level = Child(center.gameObject, levels[i]);
			// Levels sit 600 apart on x: Lockdown at 0, PointoniumMines at 600, DotBotFortress at
			// 1200.
			level.transform.localPosition = new Vector3(600f * i, 0f, 0f);
			level.AddComponent<LevelSelectTag>().levelName = levels[i];
			CenterLevelSelectOnClick click = level.AddComponent<CenterLevelSelectOnClick>();
			click.centerComponent = center;
			click.target = level.transform;
			Label(level, levels[i] + "Name", levels[i]);

			LevelSelectMedalViewer medal = Add<LevelSelectMedalViewer>(level, levels[i] + "Medal");
			medal.difficultyButton = difficulty;
			medal.lockedObj = Label(medal.gameObject, levels[i] + "MedalLocked", "medal: not won").gameObject;
			medal.unlockedObj = Label(medal.gameObject, levels[i] + "MedalWon", "medal: won").gameObject;
			medal.unlockedObj.SetActive(false);
			LevelSelectMedalViewer.MedalViewEntry[] entries = new LevelSelectMedalViewer.MedalViewEntry[3];
			for (int d = 0; d < 3; d++)
			{
				entries[d] = new LevelSelectMedalViewer.MedalViewEntry();
				// d is cast straight to the enum, while entries 0, 1 and 2 go to easy, normal and
				// hard below; the two agree only while those members hold the values 0 to 2.
				entries[d].mode = (DifficultyMode.DMode)d;
				// Each level and difficulty pair owns a block of three ids, with the FinishedGame
				// value added inside it: for PointoniumMines (i 1) at d 2 the block starts at
				// (1×3+2)×3 = 15; blocks stay apart only while that value is below 3.
				entries[d].awardID = ((i * 3) + d) * 3 + (int)AwardType.FinishedGame;
			}
			medal.easy = entries[0];
			medal.normal = entries[1];
			medal.hard = entries[2];

			HighscoreLoaderView score = Add<HighscoreLoaderView>(level, levels[i] + "Highscore");
			// The level's index is cast straight to GameType, so the levels array has to follow
			// that enum's order.
			score.gameType = (GameType)i;
			score.difficultyButton = difficulty;
			score.label = score.gameObject.AddComponent<UILabel>();
			// Only the third level, DotBotFortress, adds its medal and highscore to permaLocked.
			if (i == 2) listener.permaLocked.AddRange(new[] { medal.gameObject, score.gameObject });
		}

		LevelSelectCheckpointViewer progress = Add<LevelSelectCheckpointViewer>(screen, "Progress");
		progress.difficultyButton = difficulty;
		progress.fillBar = progress.gameObject.AddComponent<UIFilledSprite>();
		progress.playerIcon = Label(progress.gameObject, "PlayerIcon", "you are here").gameObject;
		progress.checkpoints = new List<GameObject>();
		// There is one fill value per checkpoint, by index: checkpoint 0 at 0, 1 at 0.5, 2 at 1;
		// the markers sit at x 0, 100 and 200.
		progress.barFillValues = new List<float> { 0f, 0.5f, 1f };
		for (int i = 0; i < 3; i++)
		{
			GameObject marker = Label(progress.gameObject, "Checkpoint" + i, "checkpoint " + i).gameObject;
			marker.transform.localPosition = new Vector3(100f * i, 0f, 0f);
			progress.checkpoints.Add(marker);
		}

		listener.unlockLabel = Label(screen, "Locked", "");
		listener.unlockLabel.gameObject.SetActive(false);
		listener.lockedTargets = new List<GameObject> { listener.unlockLabel.gameObject };
		// Play is index 0 and Restart index 1 of unlockedTargets, and the loop below positions
		// them by those indexes.
		listener.unlockedTargets = new List<GameObject> { Add<LevelStartButton>(screen, "Play").gameObject, Add<LevelSelectRestartButton>(screen, "Restart").gameObject };
		for (int i = 0; i < 2; i++)
		{
			Transform button = listener.unlockedTargets[i].transform;
			button.localPosition = new Vector3(-150f + 300f * i, -250f, 0f);
			GoKitPositionTransitionComponent rise = button.gameObject.AddComponent<GoKitPositionTransitionComponent>();
			rise.transitionInEnabled = rise.transitionOutEnabled = true;
			// The start point is read after the move, so each button rises from 300 below its
			// place: (-150, -550) for Play and (150, -550) for Restart.
			rise.positionInFrom = rise.positionOutTo = button.localPosition + new Vector3(0f, -300f, 0f);
			rise.inTime = rise.outTime = 0.3f;
		}
		Back(screen);
		return screen;
	}

	// In every level: the audio manager, should the level be the first scene loaded.
	static partial void MenusInLevel(string level)
	{
		new GameObject("AudioLoader").AddComponent<LazyLoadAudio>().audioPrefab = Engine.Prefab("Audio/AudioManager");
		// GameObject.Find returns only an active object with that name, or null, so a level
		// without an active Tutorial skips the next line; when one is found, it must carry an
		// EmptyArenaTrigger with endTutorial set, or the next line throws.
		GameObject tutorial = GameObject.Find("Tutorial");
		// The tutorial's end opens a pop-up that loads the classic mode after a while.
		if (tutorial != null) tutorial.GetComponent<EmptyArenaTrigger>().endTutorial.AddComponent<UIBootStrap>().startingScreenName = "UI_TutorialComplete";
	}

	/// <summary>
	/// Every helper below builds on this one: a new child under parent, made by Child, with one new
	/// T on it.
	/// </summary>
	static T Add<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	static GenericGoToScreenButton GoTo(GameObject parent, string name, string screen)
	{
		GenericGoToScreenButton button = Add<GenericGoToScreenButton>(parent, name);
		button.targetScreenName = screen;
		return button;
	}

	/// <summary>
	/// Every screen that calls Back gets one child named Back; its owner is the GameScreen on the
	/// screen object, or null if there is none.
	/// </summary>
	static void Back(GameObject screen)
	{
		Add<BackButton>(screen, "Back").owningScreen = screen.GetComponent<GameScreen>();
	}

	static UISlider Slider(GameObject parent, string name, GameObject receiver, string function)
	{
		UISlider slider = Add<UISlider>(parent, name);
		slider.eventReceiver = receiver;
		slider.functionName = function;
		return slider;
	}
}

// Scene wiring: the object hides itself once the components before it have awoken.
public class StartHidden : MonoBehaviour
{
	void Awake()
	{
		// When added with AddComponent to an active object, this Awake runs at once, so the object
		// turns inactive at that call; any component on it that has not started yet waits for its
		// Start until the object is activated again.
		gameObject.SetActive(false);
	}
}

// Scene wiring, as the editor's event hook would do it: a tap sends a Messenger event.
public class MessengerButton : MonoBehaviour
{
	/// <summary>
	/// The event name passed to Messenger; it must match the name a listener uses, such as
	/// AudioSettingsToggler's toggle constants.
	/// </summary>
	public string message;

	void OnClick()
	{
		Messenger.Invoke(message);
	}
}
