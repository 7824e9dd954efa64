/*
 * Drives the example scenes through the shared test harness and checks their effects in two
 * places: sound calls written to the engine's text log, such as "PlaySound" or "SetVolume" lines,
 * and the state of scene objects found by name. Each test loads a scene, advances game time with
 * Run or single Engine steps, clicks named buttons through Command, then asserts. Posted slices
 * the log from a saved length, so a check sees only output written after an action. Playing and
 * the frame check read non-public fields by reflection.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The sound scripts, visual helpers, NGUI inventory example and debug tools, from their example scenes.
public class ExamplesTest : GameTest
{
	/// <summary>
	/// Reads the non-public instance field "playing" on the component's runtime type; if that type
	/// has no such field, GetField returns null and GetValue throws a NullReferenceException,
	/// failing the test.
	/// </summary>
	static bool Playing(Component c) { return (bool)c.GetType().GetField("playing", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c); }

	/// <summary>
	/// Unlike the base Find, this does not return null for a missing object: GameObject.Find
	/// returns null and the GetComponent call then throws.
	/// </summary>
	static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>
	/// Tests save log.Length before an action and pass it here, so output from earlier, such as the
	/// startup sounds, cannot satisfy a later assertion.
	/// </summary>
	string Posted(int from = 0) { return log.ToString().Substring(from); }

	[Fact]
	public void SoundsPostTheirEventsWhenTheirCodeSays()
	{
		Engine.LoadLevel(Scenes.SoundExample);
		// At 0.45 s the startup events must already be posted while the alarm and the intro voice
		// must not; the further 0.7 s, to about 1.15 s, lets those later events appear.
		Run(0.45f);
		string start = Posted();
		foreach (string e in new[] { "music/theme PlaySound", "SwitchPreset InGameMusic ThemeMusic", "sfx/forest PlaySound", "SetParameter music/theme intensity 0.7" })
			Assert.Contains(e, start);
		Assert.DoesNotContain("sfx/alarm", start);
		Assert.DoesNotContain("vo/intro", start);
		Run(0.7f);
		foreach (string e in new[] { "music/theme SetVolume 0.5", "sfx/alarm PlaySound", "sfx/door PlaySound", "vo/intro PlaySound" })
			Assert.Contains(e, Posted());

		// Every check in this block reads only what the clicks below post.
		int at = log.Length;
		Command("click Boom");
		Command("click Chime");
		Assert.Contains("sfx/boom PlaySound", Posted(at));
		Assert.Contains("sfx/echo PlaySound", Posted(at));
		// Chime is absent straight after its click but present 0.5 s later, so its sound is posted
		// on a delay, unlike boom and echo.
		Assert.DoesNotContain("sfx/chime", Posted(at));
		Run(0.5f);
		Assert.Contains("sfx/chime PlaySound", Posted(at));

		Command("click Hit");
		Run(0.3f);
		// AppendLine writes Environment.NewLine, which is "\r\n" on Windows, so "\r" is stripped
		// first; the trailing "\n" then pins the value to exactly 0.9 rather than a longer number
		// beginning with it.
		Assert.Contains("music/set_pitch SetPitch 0.9\n", Posted(at).Replace("\r", ""));
		Command("click Pause");
		Command("click NextSection");
		Assert.Contains("music/theme PauseEvent", Posted(at));
		Assert.Contains("music/fortress_theme TransitionSequence", Posted(at));

		// Moves the mark past the clicks above, so the stop check sees only Silence's output.
		at = log.Length;
		Command("click Silence");
		Run(0.1f);
		Assert.Contains("sfx/forest StopSound", Posted(at));
		Assert.Equal(0f, Get<tk2dSprite>("Voice").color.a);
	}

	[Fact]
	public void TheThemeResetterComesOnceAfterARequest()
	{
		// The reset is requested once and the scene loaded twice; exactly one theme_reset post
		// means the first load uses up the request.
		ThemeMusicResetter.ResetOnStart();
		Engine.LoadLevel(Scenes.SoundExample);
		Run(0.1f);
		Engine.LoadLevel(Scenes.SoundExample);
		Run(0.1f);
		Assert.Single(Regex.Matches(log.ToString(), "music/theme_reset PlaySound"));
	}

	// The alarm's ignore-time-scale loop keeps its beat on real time while the game is paused.
	[Fact]
	public void AnIgnoreTimeScaleLoopKeepsGoingWhilePaused()
	{
		Engine.LoadLevel(Scenes.SoundExample);
		TimeManager.Pause();
		// Nothing runs between loading and pausing, so all 2.6 s pass paused; the count covers the
		// whole log.
		Run(2.6f);
		TimeManager.Unpause();
		Assert.Equal(3, Regex.Matches(log.ToString(), "sfx/alarm PlaySound").Count);
	}

	// A fade-out falls from its starting volume to zero over its fade time: from 0.8 over 2 s, 0.4 at 1 s.
	[Fact]
	public void AFadeOutFallsFromItsStartingVolumeOverItsTime()
	{
		Engine.LoadLevel(Scenes.SoundExample);
		Run(1f);
		// Takes the last music/menu volume posted in the first second, parsed with the invariant
		// culture so a comma-decimal locale cannot misread it: 0.8 × (1 − 1/2) = 0.4, with ±0.01
		// left for frame steps.
		float vol = float.Parse(Regex.Matches(log.ToString(), @"music/menu SetVolume (\S+)").Last().Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
		Assert.InRange(vol, 0.39f, 0.41f);
	}

	[Fact]
	public void EachVisualHelperDoesItsEffect()
	{
		Engine.LoadLevel(Scenes.VisualsExample);
		Run(0.1f);
		Assert.True(Playing(Get<tk2dSpriteAnimator>("Blinker")));
		Assert.False(Playing(Get<tk2dAnimatedSprite>("Delayed2D")));
		Assert.Equal(new Vector3(3, 4, 0), GameObject.Find("Marker").transform.position);
		Assert.Equal(new Vector3(3, 4, 0), GameObject.Find("Shadow").transform.position);
		Assert.Equal(new Vector3(0, 1, 0), GameObject.Find("Spark(Clone)").transform.localPosition);
		Assert.Equal(Color.red, Get<tk2dSprite>("Tinted").color);
		// The field is looked up on the base tk2dSpriteAnimator type and read from Costume's
		// tk2dSpriteAnimatorMasked; the check expects frame 9.
		Assert.Equal(9, typeof(tk2dSpriteAnimator).GetField("frame", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<tk2dSpriteAnimatorMasked>("Costume")));
		// Counts which of the first four children of Stars are active and accepts either 2 or 3.
		Assert.InRange(Enumerable.Range(0, 4).Count(i => GameObject.Find("Stars").transform.GetChild(i).gameObject.activeSelf), 2, 3);
		Assert.InRange(GameObject.Find("Tilted").transform.localRotation.eulerAngles.z, 10f, 20f);
		Assert.InRange(GameObject.Find("Jitter").transform.localPosition.x, -1f, 1f);
		// 50 texels of 10-texel tiles, the first row and column half clipped: 6 x 6 tiles.
		Assert.Equal(144, GameObject.Find("Space").GetComponent<MeshFilter>().mesh.vertices.Length);

		Command("click FadeOut");
		Run(1f);
		// The third argument compares both values rounded to one decimal place.
		Assert.Equal(0.4f, Get<tk2dSprite>("Fader").color.a, 1);
		Assert.True(Playing(Get<tk2dAnimatedSprite>("Delayed2D")));
		Assert.True(Get<Animation>("DelayedAnim").isPlaying);
		Assert.Equal(new Vector3(2, 0, 0), GameObject.Find("Banner").transform.position);
		Assert.Equal(Color.red, Get<UISprite>("Banner").color);
		Assert.False(GameObject.Find("Backdrop") != null);
		Command("click FadeIn");
		Run(1f);
		Assert.Equal(1f, Get<tk2dSprite>("Nebula").color.a);
		Assert.Equal(0f, Get<tk2dSprite>("Fader").color.a, 3);
		Assert.Equal(2 * Vector3.one, GameObject.Find("Grower").transform.localScale);
		Assert.Equal(2 * Vector3.one, GameObject.Find("Banner").transform.localScale);

		// A lives icon fades through its UISpriteColor as the lives HUD tweens it.
		UISpriteColor heart = Get<UISpriteColor>("Heart");
		// Tweens the heart's "UIColor" property to transparent white over 0.3 s; the 0.4 s run
		// lets it finish.
		Go.to(heart, 0.3f, new GoTweenConfig().addTweenProperty(new ColorTweenProperty("UIColor", new Color(1, 1, 1, 0))));
		Run(0.4f);
		Assert.Equal(0f, Get<UISprite>("Heart").color.a);

		Animation idle = Get<Animation>("Idle");
		int plays = 0;
		// Steps the engine one frame at a time until game time reaches 8 s, counting rising edges
		// of isPlaying: `was` is updated only after each body, so a clip playing across many
		// frames counts once.
		for (bool was = false; Time.time < 8f; was = idle.isPlaying) { Engine.Step(); if (idle.isPlaying && !was) plays++; }
		Assert.InRange(plays, 2, 4);
	}

	// Faded back in while its fade-out still runs, the backdrop stays shown.
	[Fact]
	public void ABackdropFadedBackInMidFadeOutStaysShown()
	{
		Engine.LoadLevel(Scenes.VisualsExample);
		Command("click FadeOut");
		Run(0.2f);
		// Fade-in is clicked 0.2 s into the fade-out, before it can finish.
		Command("click FadeIn");
		Run(1f);
		Assert.NotNull(GameObject.Find("Backdrop"));
		Assert.Equal(1f, Get<tk2dSprite>("Nebula").color.a);
	}

	[Fact]
	public void TheInventoryEquipsItemsIntoSlots()
	{
		Engine.LoadLevel(Scenes.InventoryExample);
		Run(0.1f);
		// The unresolvable item ID 3 must be reported while the other equipment still loads and
		// the sword is attached under RightHand.
		Assert.Contains("Can't resolve the item ID of 3", log.ToString());
		Assert.Matches(@"^\w+ item 1 level [5-9]$", Get<UILabel>("WeaponItem").text);
		Assert.Equal("RightHand", GameObject.Find("Sword(Clone)").transform.parent.name);
		Assert.Null(GameObject.Find("Hero").GetComponent<EquipItems>());

		// Weapon slot then bag slot moves the sword into the bag: the weapon label empties and the
		// instantiated sword is removed.
		Command("click WeaponSlot");
		Command("click BagSlot");
		Run(0.1f);
		Assert.Equal("", Get<UILabel>("WeaponItem").text);
		Assert.Null(GameObject.Find("Sword(Clone)"));
		Assert.Matches("item 1", Get<UILabel>("BagItem").text);
		// Four random items; the assertion passes when at least one ended in the weapon or the
		// shield slot.
		for (int i = 0; i < 4; i++) Command("click RandomItem");
		Run(0.1f);
		InvEquipment hero = Get<InvEquipment>("Hero");
		Assert.True(hero.GetItem(InvBaseItem.Slot.Weapon) != null || hero.GetItem(InvBaseItem.Slot.Shield) != null);
	}

	[Fact]
	public void TheDebugToolsActWhenClicked()
	{
		Engine.LoadLevel(Scenes.DebugExample);
		// Checked before any Run, so the message must be logged while LoadLevel itself runs.
		Assert.Contains("disabled: HiddenIcon", log.ToString());
		Run(0.1f);
		Assert.Equal(20, DifficultyCurveHandler.maxDifficulty);
		Command("click EnemyWaveRandom");
		Command("click EnemyWaveCircle");
		Command("click AxeEncounter");
		Command("click Theme");
		Run(0.1f);
		Assert.NotNull(GameObject.Find("EnemyWaveRandom(Clone)"));
		// After the same 0.1 s the circle wave leaves no clone while the random wave does.
		Assert.Null(GameObject.Find("EnemyWaveCircle(Clone)"));
		Assert.NotNull(GameObject.Find("AxeEncounter(Clone)"));
		Assert.Contains("SwitchPreset InGameMusic ThemeMusic", log.ToString());
		Command("mouse 1136 640");
		Run(0.1f);
		Camera cam = Camera.main;
		// The mouse pixel (1136, 640) is taken as the top-right screen corner; for the
		// orthographic camera that is its position plus (size × 1136/640, size), and z is zeroed
		// to compare on the cursor's plane.
		Vector3 corner = cam.transform.position + new Vector3(cam.orthographicSize * 1136 / 640, cam.orthographicSize, 0);
		corner.z = 0;
		Assert.True((corner - GameObject.Find("Cursor").transform.position).magnitude < 0.01f);
		Command("click Freeze!");
		Run(0.05f);
		// Freeze stops game time at once and time returns to 1 within about 1.15 s.
		Assert.Equal(0f, TimeManager.timeScale);
		Run(1.1f);
		Assert.Equal(1f, TimeManager.timeScale);
	}
}
