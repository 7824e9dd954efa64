/*
 * Checks the screen manager's stack, starting from the main menu that the boot scene opens. A
 * confirm pop-up leaves the menu active and uncovered, a full screen covers it and switches off
 * its GameObject, and popping that screen brings the menu back. The second test boots with a
 * missing menu atlas and checks that the font is still given a replacement.
 */
using UnityEngine;
using Xunit;

// The boot scene opens the first screen; a full screen covers the one below, a pop-up doesn't, popping reveals it.
public class ScreenStackTest : GameTest
{
	static GameScreen Screen(string name) { return GameObject.Find(name + "(Clone)").GetComponent<GameScreen>(); }

	[Fact]
	public void FullScreensCoverPopUpsDoNotAndPoppingReveals()
	{
		Run(1);
		GameScreen menu = Screen("UI_MainMenu");
		Assert.Equal(ScreenState.Active, menu.State);

		// Both arguments are null; the dialogue is only closed with No.
		ConfirmDialogue.ShowConfirmScreen(null, null);
		Run(1);
		Assert.Equal(ScreenState.Active, Screen("UI_Confirm").State);
		Assert.Equal(ScreenState.Active, menu.State);
		Assert.False(menu.isCovered);

		Command("click No");
		Run(1);
		Assert.Null(GameObject.Find("UI_Confirm(Clone)"));

		ScreenManager.instance.AddScreen("UI_AssumeThePosition");
		Run(1);
		Assert.True(menu.isCovered);
		// Being covered switches off the menu's GameObject, not just its isCovered flag.
		Assert.False(menu.gameObject.activeSelf);

		ScreenManager.instance.PopScreen();
		Run(1);
		Assert.Null(GameObject.Find("UI_AssumeThePosition(Clone)"));
		Assert.True(menu.gameObject.activeSelf);
		Assert.Equal(ScreenState.Active, menu.State);
	}

	[Fact]
	public void AnAtlasMissingForTheDeviceStillLetsTheFontsBeSetUp()
	{
		UIFont font = Engine.Prefab("GameUI/Font").GetComponent<UIFont>();
		// The replacement is cleared, so the assert below shows that booting sets it again.
		font.replacement = null;
		// The retina menu atlas resolves to null, so booting hits the missing-atlas case.
		Engine.RegisterPrefab("nguiatlases/Menu_Retina", () => null);
		Engine.LoadLevel(Scenes.Boot);
		Assert.Contains("failed to load?", log.ToString());
		Assert.NotNull(font.replacement);
	}
}
