// Score and combos: the pop-outs over the player, the combo's highlight on the HUD, the player's combo
// trail and shockwave, the wall-ride strips along the arena's edges, and what a freeze holds on the player.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterCombos()
	{
		Engine.RegisterPrefab("Combos/PopOut", () =>
		{
			GameObject pop = DestroyAfter(new GameObject("PopOut"), 1.0f);
			pop.AddComponent<tk2dTextMesh>();
			Child(pop, "Shadow").AddComponent<tk2dTextMesh>();
			return pop;
		});
		// The last boss gone raises the dots' value: a pop-out with a burst of gem sounds.
		Engine.RegisterPrefab("Combos/DotValuePopOut", () =>
		{
			GameObject pop = DestroyAfter(new GameObject("DotValuePopOut"), 2.0f);
			pop.AddComponent<tk2dTextMesh>().text = "Dot value up!";
			pop.AddComponent<PointoniumBurstSFX>().gemSounds = new List<string> { "pointonium/gem_burst_1", "pointonium/gem_burst_2", "pointonium/gem_burst_3" };
			return pop;
		});
	}

	static partial void CombosInLevel(string level)
	{
		MultiplierPopOutCreator pops = new GameObject("PopOutCreator").AddComponent<MultiplierPopOutCreator>();
		pops.popOutPrefab = Engine.Prefab("Combos/PopOut");
		pops.dotValuePrefab = Engine.Prefab("Combos/DotValuePopOut");
		pops.popOutYIncrement = 0.4f;
		pops.popOutIncreaseTime = 1.0f;
		pops.themeMusicParameter = level.Replace("_oldschool", "") + "Volume";

		// The combo's bar along the bottom of the view: its multiplier and glow while a combo runs.
		GameObject bar = Child(GameObject.Find("HUD"), "ComboHighlighter");
		bar.AddComponent<tk2dSlicedSprite>();
		bar.AddComponent<ComboHighlighterScaler>();
		Clips(bar, ("ComboIncrease", 0.5f), ("ComboExpire", 1.34f));
		bar.AddComponent<FreezeAnimClipListener>();
		ComboBackgroundHighlight highlight = bar.AddComponent<ComboBackgroundHighlight>();
		highlight.increaseAnimName = "ComboIncrease";
		highlight.expireAnimName = "ComboExpire";
		highlight.glow = Child(bar, "ComboGlow");
		highlight.label = Child(bar, "ComboMultiplier").AddComponent<tk2dTextMesh>();
		highlight.comboToggles = new List<GameObject> { highlight.glow, highlight.label.gameObject };
		foreach (GameObject toggle in highlight.comboToggles)
			toggle.SetActive(false);

		// The player's trail takes a colour for each multiplier, and each link sends a shockwave out.
		GameObject player = GameObject.Find("Player");
		GameObject trail = Child(player, "Trail");
		TrailComboMonitor colours = trail.AddComponent<TrailComboMonitor>();
		colours.comboColors = new GameObject[4];
		for (int i = 0; i < colours.comboColors.Length; i++)
		{
			colours.comboColors[i] = Child(trail, "ComboTrail" + (i + 2));
			colours.comboColors[i].AddComponent<TrailRenderer>();
			colours.comboColors[i].SetActive(false);
		}
		player.AddComponent<ComboPlayerHighlight>().shockwavePrefab = Engine.Prefab("Ball/Shockwave");
		// The boss theme plays on the player; a freeze holds it.
		player.AddComponent<FreezeSoundListener>().soundEventName = "music/boss_theme";

		// Strips just inside each edge of the arena tell when the player rides along a wall.
		WorldBoundary bounds = GameObject.FindGameObjectWithTag("worldBounds").GetComponent<WorldBoundary>();
		float w = bounds.Right - bounds.Left, h = bounds.Top - bounds.Bottom;
		WallRider("LeftWallRider", bounds.Left + 0.2f, bounds.Bottom + h / 2, 0.4f, h);
		WallRider("RightWallRider", bounds.Right - 0.2f, bounds.Bottom + h / 2, 0.4f, h);
		WallRider("TopWallRider", bounds.Left + w / 2, bounds.Top - 0.2f, w, 0.4f);
		WallRider("BottomWallRider", bounds.Left + w / 2, bounds.Bottom + 0.2f, w, 0.4f);
	}

	static void WallRider(string name, float x, float y, float w, float h)
	{
		GameObject strip = new GameObject(name);
		strip.transform.position = new Vector3(x, y, 0);
		Trigger(strip, new Vector3(w, h, 2));
		strip.AddComponent<Rigidbody>().isKinematic = true;
		strip.AddComponent<WallRiderComboHelper>();
	}
}
