// The host's registry: the scenes and prefabs the run needs, built in code as the editor would have
// saved them (the objects, their components from src/ and the field values); no art.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	public const string Boot = "MainMenu";

	public static void Register()
	{
		// The player is a phone whose back button is the Escape key.
		Engine.Platform = RuntimePlatform.Android;
		Engine.RegisterScene(Boot, () =>
		{
			// The audio manager comes first, so that it is there before anything sounds.
			new GameObject("AudioLoader").AddComponent<LazyLoadAudio>().audioPrefab = Engine.Prefab("Audio/AudioManager");
			// NGUI's root: the font and atlas for this screen, and the UI camera that the UI's shakes move.
			GameObject root = new GameObject("UI Root");
			root.AddComponent<UIRoot>();
			GameObject uiCamera = Child(root, "UICamera");
			uiCamera.layer = LayerMask.NameToLayer("2D UI");
			uiCamera.AddComponent<CameraShakeEffects>().isUISpecificShake = true;
			GUIRootHeightManager height = root.AddComponent<GUIRootHeightManager>();
			height.guiCam = uiCamera.AddComponent<Camera>();
			height.atlasRef = Engine.Prefab("GameUI/Atlas").GetComponent<UIAtlas>();
			NGUIResolutionSetup resolution = root.AddComponent<NGUIResolutionSetup>();
			resolution.usedAtlasses = new[] { height.atlasRef };
			resolution.usedFonts = new[] { Engine.Prefab("GameUI/Font").GetComponent<UIFont>() };
			resolution.sdAtlasses = new[] { "Menu_SD" };
			resolution.retinaAtlasses = new[] { "Menu_Retina" };
			resolution.hdAtlasses = new[] { "Menu_HD" };
			resolution.hdretAtlasses = new[] { "Menu_HDRetina" };
			resolution.sdFonts = new[] { "Font_SD" };
			resolution.retFonts = new[] { "Font_Retina" };
			resolution.hdFonts = new[] { "Font_HD" };
			resolution.udFonts = new[] { "Font_UD" };
			// The menu's background dots: their camera fits the screen's shape, their quad fills the camera.
			GameObject dotCamera = new GameObject("DotCamera");
			dotCamera.AddComponent<Camera>();
			dotCamera.AddComponent<AndroidDotCamScaler>();
			GameObject dots = new GameObject("DotRenderer");
			dots.transform.localScale = new Vector3(1.5f, 1f, 1f);
			dots.AddComponent<DotRendererScaler>().dotCam = dotCamera.GetComponent<Camera>();

			UIBootStrap boot = new GameObject("UIBootStrap").AddComponent<UIBootStrap>();
			boot.startingScreenName = "UI_MainMenu";
			MusicInScene(Boot);
		});
		Engine.RegisterPrefab("GameUI/Atlas", () => { GameObject atlas = new GameObject("Atlas"); atlas.AddComponent<UIAtlas>(); return atlas; });
		foreach (string name in new[] { "SD", "Retina", "HD", "HDRetina", "UD" })
		{
			Engine.RegisterPrefab("nguiatlases/Menu_" + name, () => { GameObject atlas = new GameObject("Menu_" + name); atlas.AddComponent<UIAtlas>(); return atlas; });
			Engine.RegisterPrefab("nguifonts/Fonts/Font_" + name, () => { GameObject font = new GameObject("Font_" + name); font.AddComponent<UIFont>(); return font; });
		}
		// The audio manager, kept across loads by its Fabric manager: its effects are silenced while a
		// level loads and come back a second after any scene but the loading scene.
		Engine.RegisterPrefab("Audio/AudioManager", () =>
		{
			GameObject audio = new GameObject("AudioManager");
			audio.tag = "audioManager";
			audio.AddComponent<Fabric.FabricManager>();
			AudioPoolSilencer silencer = audio.AddComponent<AudioPoolSilencer>();
			silencer.sfxChild = Child(audio, "SFXPool");
			List<int> levels = new List<int>();
			string[] names = Engine.SceneNames;
			for (int i = 0; i < names.Length; i++)
				if (names[i] != "EmptyLoadingScene") levels.Add(i);
			silencer.levelsToDisableOn = levels.ToArray();
			return audio;
		});

		Engine.RegisterPrefab("GameUI/Font", () => { GameObject font = new GameObject("Font"); font.AddComponent<UIFont>(); return font; });
		Engine.RegisterPrefab("GameUI/UI_Confirm", () => Confirm("UI_Confirm"));
		RegisterMenus();
		RegisterRound();
		RegisterWaves();
		RegisterProgress();
		RegisterWeapons();
		RegisterBosses();
		RegisterBall();
		RegisterExamples();
		// A developer's scene: loading it clears every award, then the menu opens.
		Engine.RegisterScene("Examples_AwardReset", () =>
		{
			new GameObject("AwardDataResetter").AddComponent<AwardDataResetter>();
			new GameObject("UIBootStrap").AddComponent<UIBootStrap>().startingScreenName = "UI_MainMenu";
		});
		RegisterCombos();
	}

	// Each area of the game registers its own scenes and prefabs, in a file of its own.
	static partial void RegisterMenus();
	static partial void RegisterRound();
	static partial void RegisterWaves();
	static partial void RegisterProgress();
	static partial void RegisterWeapons();
	static partial void RegisterBosses();
	static partial void RegisterBall();
	static partial void RegisterExamples();
	static partial void RegisterCombos();

	// What each area adds to every level scene it builds, after the round's own objects.
	static partial void WavesInLevel(string level);
	static partial void ProgressInLevel(string level);
	static partial void WeaponsInLevel(string level);
	static partial void BossesInLevel(string level);
	// The music of the main menu and of every level (host/Music.cs).
	static partial void MusicInScene(string scene);
	static partial void MenusInLevel(string level);
	static partial void CombosInLevel(string level);

	internal static GameObject Screen(string name, bool popUp)
	{
		GameObject screen = new GameObject(name);
		screen.AddComponent<GameScreen>().isPopUp = popUp;
		return screen;
	}

	internal static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	internal static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel label = Child(parent, name).AddComponent<UILabel>();
		label.text = text;
		label.font = Engine.Prefab("GameUI/Font").GetComponent<UIFont>();
		return label;
	}

	// An object that removes itself after its time.
	internal static GameObject DestroyAfter(GameObject go, float seconds)
	{
		go.AddComponent<DestroyObjectAfterElapsedTime>().timeToLive = seconds;
		return go;
	}

	// A trigger collider on the object: a sphere of the radius, or a box of the size.
	internal static GameObject Trigger(GameObject go, float radius)
	{
		SphereCollider col = go.AddComponent<SphereCollider>();
		col.radius = radius;
		col.isTrigger = true;
		return go;
	}

	internal static GameObject Trigger(GameObject go, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = true;
		return go;
	}

	// Clips by name and length, as the imported animations would give them: the first is the default.
	internal static Animation Clips(GameObject go, params (string name, float length)[] clips)
	{
		Animation anim = go.AddComponent<Animation>();
		foreach ((string name, float length) in clips)
		{
			AnimationClip clip = new AnimationClip();
			clip.name = name;
			clip.length = length;
			anim.AddClip(clip, name);
			if (anim.clip == null) anim.clip = clip;
		}
		anim.playAutomatically = false;
		return anim;
	}

	// A spawner's gate: the prefabs in turn, each the delay before the next, the list looped or not.
	internal static SpawnerComponent.SpawnerGate SpawnerGate(int count, bool loop, float delay, params string[] prefabs)
	{
		SpawnerComponent.SpawnerGate gate = new SpawnerComponent.SpawnerGate();
		gate.spawnCount = count;
		gate.loopSpawnList = loop;
		gate.spawnList = new List<SpawnerComponent.SpawnerDataEntry>();
		foreach (string prefab in prefabs)
		{
			SpawnerComponent.SpawnerDataEntry entry = new SpawnerComponent.SpawnerDataEntry();
			entry.prefab = Engine.Prefab(prefab);
			entry.delayTilNextPrefab = delay;
			gate.spawnList.Add(entry);
		}
		return gate;
	}

	// A yes/no pop-up: its buttons answer the dialogue and close it.
	internal static GameObject Confirm(string name)
	{
		GameObject screen = Screen(name, true);
		ConfirmDialogue dialogue = screen.AddComponent<ConfirmDialogue>();
		dialogue.msgLabel = Label(screen, "Message", "Are you sure?");
		foreach (bool yes in new[] { true, false })
		{
			ConfirmButton button = Child(screen, yes ? "Yes" : "No").AddComponent<ConfirmButton>();
			button.isYes = yes;
			button.dialog = dialogue;
		}
		return screen;
	}
}
