// Examples for the scripts no game scene of this project holds: the sound scripts, the visual helpers,
// NGUI's inventory example and the debug tools, one small scene each.
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The scene names RegisterExamples uses: three go to Engine.RegisterScene directly, while the
	/// debug one goes through Level with GameType.Lockdown and DebugTools as its builder.
	/// </summary>
	public const string SoundExample = "Examples_Sound", VisualsExample = "Examples_Visuals";
	public const string InventoryExample = "Examples_Inventory", DebugExample = "Examples_Debug";

	// A button as the editor wires one (NGUI's button message): a tap runs its action.
	internal class Tap : MonoBehaviour
	{
		/// <summary>
		/// Button sets this right after the component is added; OnClick calls it with no check, so
		/// a Tap made any other way needs it set before its first click.
		/// </summary>
		public System.Action action;
		void OnClick() { action(); }
	}

	/// <summary>
	/// Each call makes a new root object holding one Tap, so two buttons with the same name are
	/// still two separate objects.
	/// </summary>
	internal static Tap Button(string name, System.Action action)
	{
		Tap tap = new GameObject(name).AddComponent<Tap>();
		tap.action = action;
		return tap;
	}

	/// <summary>
	/// The lambda configures the component right after AddComponent; on an active object Unity has
	/// already run its Awake and OnEnable by then but not its Start, so a field read only in Awake
	/// still sees its default.
	/// </summary>
	static void Set<T>(GameObject go, System.Action<T> set) where T : Component { set(go.AddComponent<T>()); }

	/// <summary>
	/// Scenes are registered by their builder methods and prefabs by factory lambdas, so nothing
	/// here builds an object; each lambda runs only when it is invoked.
	/// </summary>
	static partial void RegisterExamples()
	{
		Engine.RegisterScene(SoundExample, Sound);
		Engine.RegisterScene(VisualsExample, Visuals);
		Engine.RegisterScene(InventoryExample, Inventory);
		Level(DebugExample, GameType.Lockdown, DebugTools);
		// The theme's restart that the music of the menu and of each level spawns after the holding-position screen.
		Engine.RegisterPrefab("Music/ThemeResetter", () => { GameObject go = new GameObject("ThemeResetter"); go.AddComponent<ThemePlayer>().themesToPlay = new[] { "music/theme_reset" }; return go; });
		// Spark sits one unit up in local space; Visuals hands this prefab to the Spawner with
		// spawnAsChild set.
		Engine.RegisterPrefab("Examples/Spark", () => { GameObject go = new GameObject("Spark"); go.transform.localPosition = new Vector3(0, 1, 0); return go; });
		// Sword is the attachment of item 1 in Inventory's database.
		Engine.RegisterPrefab("Examples/Sword", () => new GameObject("Sword"));
		// UI_DebugHUD is the starting screen DebugTools gives its UIBootStrap.
		Engine.RegisterPrefab("GameUI/UI_DebugHUD", () => Screen("UI_DebugHUD", false));
	}

	// Music and sounds post their events to the audio device at the moments their code says.
	static void Sound()
	{
		GameObject music = Music(false);
		music.AddComponent<Fabric.SequenceComponent>();
		music.AddComponent<PlaySequenceIndexListener>();

		// One object carries three triggers; each button below reaches them with SendMessage,
		// which calls the named method on every component of Sfx that has one.
		GameObject sfx = new GameObject("Sfx");
		sfx.AddComponent<BasicAudioTrigger>().eventName = "sfx/blip";
		sfx.AddComponent<MultiAudioTrigger>().eventNames = new[] { "sfx/boom", "sfx/echo" };
		Set<SingleShotSound>(sfx, s => { s.eventName = "sfx/chime"; s.delay = 0.5f; });
		Button("Blip", () => sfx.SendMessage("PlayFabricSound"));
		Button("Boom", () => sfx.SendMessage("PlayFabricMultiSound"));
		Button("Chime", () => sfx.SendMessage("PlaySoundShot"));
		// The events whose senders are in the round (the player, the pause menu, the sequencer).
		Button("Hit", () => Messenger.Invoke("playerhitAndLived"));
		Button("Pause", () => Messenger.Invoke("GamePaused"));
		Button("Resume", () => Messenger.Invoke("GameUnpaused"));
		Button("NextSection", () => Messenger<int>.Invoke("PlaySequencerIndex", 1));

		GameObject door = new GameObject("Door");
		Trigger(door, Vector3.one);
		door.AddComponent<OnEnterTriggerAudio>().audioEventName = "sfx/door";
		// The ball starts 3 units left of the door and moves right at 3 units a second with
		// gravity off, so its centre reaches the door's position after about one second; its
		// Rigidbody is what lets a physics trigger register it.
		GameObject ball = new GameObject("Ball");
		ball.transform.position = new Vector3(-3, 0, 0);
		ball.AddComponent<SphereCollider>().radius = 0.5f;
		Set<Rigidbody>(ball, r => { r.useGravity = false; r.velocity = new Vector3(3, 0, 0); });

		Set<LoopingTrigger>(new GameObject("Alarm"), l => { l.offset = 0.5f; l.silenceGap = 1f; l.eventName = "sfx/alarm"; l.ignoreTimeScale = true; });
		// Hush starts inactive; the Silence button activates it, and it is the object the chirps
		// below are told to silence on.
		GameObject hush = new GameObject("Hush");
		hush.SetActive(false);
		Button("Silence", () => hush.SetActive(true));
		GameObject birds = new GameObject("Birds");
		RandomTrigger chirps = birds.AddComponent<RandomTrigger>();
		chirps.eventName = "sfx/chirp";
		chirps.objectToSilenceOn = hush;
		// The monitor sits beside the chirps it watches and is given the RandomTrigger instance
		// itself.
		Set<MonitorActivityTrigger>(birds, m => { m.scriptToMonitor = chirps; m.audioEvent = "sfx/forest"; });

		// Four actions go onto one FSM in this order, with delays of 1, 0.5 and 0 seconds on the
		// first three and a 2-second fade from 0.8 on the last.
		PlayMakerFSM fsm = new GameObject("Intro").AddComponent<PlayMakerFSM>();
		fsm.actions.Add(new SYVEVOFabricAudio { eventName = "vo/intro", delay = 1f });
		fsm.actions.Add(new SYVEVOFabricVolume { eventName = "music/theme", delay = 0.5f, volume = 0.5f });
		fsm.actions.Add(new SYVEVOFabricParameter { eventName = "music/theme", paramName = "intensity", delay = 0f, paramValue = 0.7f });
		fsm.actions.Add(new SYVEVOFabricFadeOutVolume { eventName = "music/menu", startingVolume = 0.8f, fadeTime = 2f });

		GameObject voice = new GameObject("Voice");
		voice.AddComponent<SpriteAlphaVisualizer>();
		// GetComponent<VoiceVisualizer> has to find a component on Voice once
		// SpriteAlphaVisualizer is added, or this line throws; the new AudioSource is handed to it
		// in the same statement.
		voice.GetComponent<VoiceVisualizer>().audioSource = voice.AddComponent<AudioSource>();
	}

	// Each helper does its effect on the object it sits on.
	static void Visuals()
	{
		new GameObject("Delayed2D").AddComponent<Animated2DSpriteDelayer>().delaySeconds = 1f;
		// Clips returns the Animation it puts on the new object, so wave.gameObject is
		// DelayedAnim.
		Animation wave = Clips(new GameObject("DelayedAnim"), ("Wave", 1f));
		wave.gameObject.AddComponent<AnimationDelayer>().delaySeconds = 1f;
		Animation blink = Clips(new GameObject("Idle"), ("Blink", 0.5f));
		Set<RandomAnimationLooper>(blink.gameObject, r => { r.minTriggerTime = 1f; r.maxTriggerTime = 2f; });

		GameObject backdrop = new GameObject("Backdrop");
		backdrop.AddComponent<tk2dSprite>();
		Child(backdrop, "Nebula").AddComponent<tk2dSprite>();
		BGFadeListener bg = backdrop.AddComponent<BGFadeListener>();
		Button("FadeOut", bg.FadeOut);
		Button("FadeIn", bg.FadeIn);
		Set<Fade2DSprite>(new GameObject("Fader"), f => { f.delay = 0.5f; f.fadeTime = 1f; });

		GameObject stars = new GameObject("Stars");
		// The four stars are created inactive before ChildPicker is added, so they are already its
		// children when its Awake runs inside AddComponent.
		for (int i = 0; i < 4; i++) Child(stars, "Star" + i).SetActive(false);
		Set<ChildPicker>(stars, c => { c.minChildren = 2; c.maxChildren = 3; });
		new GameObject("Blinker").AddComponent<PlaySpriteAnimClip>();
		new GameObject("Spinner").AddComponent<RandomizeRotation>().randomZ = true;
		Set<RandomizedRotationRange>(new GameObject("Tilted"), r => { r.randomZ = true; r.zRange = new Vector2(10, 20); });
		Set<RandomTranslation>(new GameObject("Jitter"), r => { r.randomX = true; r.xRange = new Vector2(-1, 1); });
		Set<ScaleiTweenHelper>(new GameObject("Grower"), s => { s.fromScale = Vector3.zero; s.toScale = 2 * Vector3.one; });

		GameObject player = new GameObject("Player");
		// Player is one of Unity's built-in tags, so setting it needs no project tag entry; Shadow
		// below follows this object by direct reference instead.
		player.tag = "Player";
		player.transform.position = new Vector3(3, 4, 0);
		player.AddComponent<PlayerControl>();
		// A costume's masked animator follows the frame its manager takes from the player's speed.
		GameObject costume = new GameObject("Costume");
		costume.AddComponent<tk2dSpriteAnimatorMasked>();
		// GetComponent<DotCostumeFrameManager> must find a manager on Costume after the adaptor is
		// added, or the maxSpeed assignment throws.
		costume.AddComponent<DotCostumeFrameAdaptor>().GetComponent<DotCostumeFrameManager>().maxSpeed = 1f;
		Set<SnapFollowComponent>(new GameObject("Marker"), s => { s.followPlayer = true; s.startOnTarget = true; });
		new GameObject("Shadow").AddComponent<FollowObjectScript>().target = player;
		Set<SpawnPrefab>(new GameObject("Spawner"), s => { s.prefab = Engine.Prefab("Examples/Spark"); s.spawnAsChild = true; });
		GameObject tinted = new GameObject("Tinted");
		tinted.AddComponent<tk2dSprite>();
		tinted.AddComponent<tk2dAnimationAdapter>().color = Color.red;

		tk2dSpriteCollectionData atlas = new GameObject("Atlas").AddComponent<tk2dSpriteCollectionData>();
		tk2dSpriteDefinition tile = new tk2dSpriteDefinition();
		// One 10 by 10 quad: positions run from (0,0) to (10,10), the UVs cover the whole texture
		// from 0 to 1, and the untrimmed bounds give its centre (5,5) and size (10,10).
		tile.positions = new[] { Vector3.zero, new Vector3(10, 0, 0), new Vector3(0, 10, 0), new Vector3(10, 10, 0) };
		tile.uvs = new[] { Vector2.zero, new Vector2(1, 0), new Vector2(0, 1), Vector2.one };
		tile.untrimmedBoundsData = new[] { new Vector3(5, 5, 0), new Vector3(10, 10, 0) };
		atlas.spriteDefinitions = new[] { tile };
		new GameObject("Space").AddComponent<tk2dTiledScrollableSprite>().Collection = atlas;

		GameObject banner = new GameObject("Banner");
		Set<GoKitPositionTweenComponent>(banner, p => p.endingPosition = new Vector3(2, 0, 0));
		Set<GoKitScaleTweenComponent>(banner, s => { s.startingTime = 1f; s.endingScale = 2 * Vector3.one; });
		// The UISprite is added before the color tween that targets an NGUI sprite, so it is
		// already on Banner when the tween's Awake runs inside AddComponent.
		banner.AddComponent<UISprite>();
		Set<GoKitColorTweenComponent>(banner, c => { c.targetObjectType = ColorTweenType.nguisprite; c.endColor = Color.red; });
		new GameObject("Heart").AddComponent<UISprite>().gameObject.AddComponent<UISpriteColor>();
	}

	// NGUI's inventory example: items equipped at start, on a tap, and moved between slots.
	static void Inventory()
	{
		InvDatabase db = new GameObject("ItemDatabase").AddComponent<InvDatabase>();
		// Item 1 is a weapon with item levels 5 to 9 that carries the Sword prefab; item 2 is a
		// shield with no attachment set.
		db.items.Add(new InvBaseItem { id = 1, slot = InvBaseItem.Slot.Weapon, minItemLevel = 5, maxItemLevel = 9, attachment = Engine.Prefab("Examples/Sword") });
		db.items.Add(new InvBaseItem { id = 2, slot = InvBaseItem.Slot.Shield });
		GameObject hero = new GameObject("Hero");
		// The equip list names ids that are matched to InvBaseItem.id values, such as 1 for the
		// sword above.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 1, 3 };
		InvEquipment equipment = hero.AddComponent<InvEquipment>();
		// RightHand's Weapon slot matches the slot of item 1, the only item with an attachment.
		Child(hero, "RightHand").AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		// RandomItem, WeaponSlot and Hero all share this one InvEquipment instance.
		new GameObject("RandomItem").AddComponent<EquipRandomItem>().equipment = equipment;
		Set<UIEquipmentSlot>(new GameObject("WeaponSlot"), s => { s.equipment = equipment; s.slot = InvBaseItem.Slot.Weapon; s.label = Label(s.gameObject, "WeaponItem", ""); });
		UIItemStorage bag = new GameObject("Bag").AddComponent<UIItemStorage>();
		Set<UIStorageSlot>(new GameObject("BagSlot"), s => { s.storage = bag; s.label = Label(s.gameObject, "BagItem", ""); });
	}

	// The debug tools, dropped into a round, act when their buttons are clicked: they send any wave
	// or boss encounter of the game.
	static void DebugTools()
	{
		GameObject tools = new GameObject("DebugTools");
		tools.AddComponent<UIBootStrap>().startingScreenName = "UI_DebugHUD";
		WavePickerSpawner waves = tools.AddComponent<WavePickerSpawner>();
		// Only the first gate of the wave spawner prefab is read, so it needs at least one gate;
		// its entries' prefabs are added in list order.
		foreach (SpawnerComponent.SpawnerDataEntry entry in Engine.Prefab("Waves/WaveSpawners").GetComponent<SpawnerComponent>().gateList[0].spawnList)
			waves.wavePrefabs.Add(entry.prefab);
		EncounterPickerSpawner encounters = tools.AddComponent<EncounterPickerSpawner>();
		// Each boss name maps to a prefab path of the form Bosses/<name>Encounter.
		foreach (string boss in BossNames)
			encounters.encounterWavePrefabs.Add(Engine.Prefab("Bosses/" + boss + "Encounter"));
		tools.AddComponent<SFXTest>();
		tools.AddComponent<AudioSource>();
		tools.AddComponent<AudioTest>();
		GameObject hidden = new GameObject("HiddenIcon");
		hidden.AddComponent<UISprite>();
		// HiddenIcon is a deactivated object that still holds a UISprite, and it is made before
		// FindDisabledSprites is added.
		hidden.SetActive(false);
		tools.AddComponent<FindDisabledSprites>();
		new GameObject("Cursor").AddComponent<FollowMouse>();
		tools.AddComponent<FreezeButton>();
	}
}
