// The host's registry: the scenes and prefabs the run needs, built in code as the editor would have
// saved them (the objects, their components from src/ and the field values); no art.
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
			UIBootStrap boot = new GameObject("UIBootStrap").AddComponent<UIBootStrap>();
			boot.startingScreenName = "UI_MainMenu";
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
