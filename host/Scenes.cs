// The host's registry: the scenes and prefabs the run needs, built in code as the editor would have
// saved them (the objects, their components from src/ and the field values); no art.
using UnityEngine;

public static class Scenes
{
	public const string Boot = "Boot";

	public static void Register()
	{
		Engine.RegisterScene(Boot, () =>
		{
			UIBootStrap boot = new GameObject("UIBootStrap").AddComponent<UIBootStrap>();
			boot.startingScreenName = "UI_MainMenu";
		});

		Engine.RegisterPrefab("GameUI/UI_MainMenu", () =>
		{
			GameObject screen = Screen("UI_MainMenu", false);
			Label(screen, "Title", "MAIN MENU");
			return screen;
		});
		Engine.RegisterPrefab("GameUI/UI_Confirm", () => Confirm("UI_Confirm"));
		Engine.RegisterPrefab("GameUI/UI_AssumeThePosition", () => Screen("UI_AssumeThePosition", false));
	}

	static GameObject Screen(string name, bool popUp)
	{
		GameObject screen = new GameObject(name);
		screen.AddComponent<GameScreen>().isPopUp = popUp;
		return screen;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel label = Child(parent, name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	// A yes/no pop-up: its buttons answer the dialogue and close it.
	static GameObject Confirm(string name)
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
