// The start: loads the boot scene, then reads the player's commands from standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Scenes must be registered before the boot scene loads, because loading looks the scene up by
	/// name. Commands are then read one line at a time until input ends, when ReadLine gives null,
	/// or a command returns false.
	/// </summary>
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.LoadLevel(Scenes.Boot);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!Command(line.Trim())) break;
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" read as one half whatever the system's locale is.
	/// </summary>
	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>Runs one command; false when the command is quit.</summary>
	public static bool Command(string line)
	{
		// Empty entries are dropped, so repeated spaces are harmless, and a blank line does
		// nothing and keeps the loop going.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		// This is the text after the first space, so names with spaces reach click and show
		// intact: "click Play Button" gives "Play Button". With no space, IndexOf gives -1 and
		// rest is the whole line.
		string rest = line.Substring(line.IndexOf(' ') + 1).Trim();
		switch (words[0])
		{
			// Only wait runs the engine for a given time. Click, slide and key each call Step
			// once, while tilt and mouse only set input and run nothing themselves.
			case "wait":
				Engine.Run(Number(words[1]));
				break;
			case "tilt":
				Engine.SetAcceleration(new Vector3(Number(words[1]), Number(words[2]), Number(words[3])));
				break;
			case "click":
				Click(rest);
				Engine.Step();
				break;
			case "slide":
				Slide(words[1], Number(words[2]));
				Engine.Step();
				break;
			case "key":
				// The name must match a KeyCode member exactly, as in "key Escape", because
				// Enum.Parse here is case-sensitive.
				Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				Engine.Step();
				break;
			case "load":
				// Only the examples: the game's own levels are reached through its menus and their locks.
				if (words[1].StartsWith("Examples_")) Engine.LoadLevel(words[1]);
				else Console.WriteLine("only the examples load directly: " + words[1]);
				break;
			case "mouse":
				Engine.MousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
				break;
			case "show":
				if (words.Length > 1) Show(rest);
				else Show();
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
		return true;
	}

	// A tap as NGUI delivers it: OnClick to the active object of that name; else an OnGUI button.
	static void Click(string name)
	{
		// GameObject.Find sees only active objects, so an inactive object of that name falls
		// through to the OnGUI button. DontRequireReceiver lets an object without an OnClick
		// handler pass silently.
		GameObject target = GameObject.Find(name);
		if (target != null) target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		else Engine.ClickGuiButton(name);
	}

	static void Slide(string name, float value)
	{
		GameObject target = GameObject.Find(name);
		// A missing object and an object without a UISlider both give the same message.
		UISlider slider = target == null ? null : target.GetComponent<UISlider>();
		if (slider == null) Console.WriteLine("no slider called " + name);
		else slider.sliderValue = value;
	}

	// One object: where it is, whether active, the colour of its sprite or widget and the clip playing.
	static void Show(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			// Inactive objects are missed by GameObject.Find, so the search falls back to every
			// GameObject, inactive ones included, and takes the first exact name match.
			foreach (GameObject g in Resources.FindObjectsOfTypeAll(typeof(GameObject))) if (g.name == name) { go = g; break; }
		}
		if (go == null) { Console.WriteLine("no object called " + name); return; }
		Transform t = go.transform;
		string line = name + ": position " + t.position + " rotation " + t.eulerAngles + " scale " + t.localScale
			+ (go.activeInHierarchy ? " active" : " inactive");
		tk2dBaseSprite sprite = go.GetComponent<tk2dBaseSprite>();
		UIWidget widget = go.GetComponent<UIWidget>();
		tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
		Renderer renderer = go.GetComponent<Renderer>();
		// Only one colour is printed, taken in this order: tk2d sprite, NGUI widget, tk2d text
		// mesh, then the renderer's shared material.
		if (sprite != null) line += " colour " + sprite.color;
		else if (widget != null) line += " colour " + widget.color;
		else if (text != null) line += " colour " + text.color;
		else if (renderer != null && renderer.sharedMaterial != null) line += " colour " + renderer.sharedMaterial.color;
		Animation anim = go.GetComponent<Animation>();
		if (anim != null)
		{
			// Enumerating an Animation yields its states, and only the enabled ones are listed.
			foreach (AnimationState state in anim) if (state.enabled) line += " clip " + state.name;
		}
		Console.WriteLine(line);
	}

	static void Show()
	{
		Console.WriteLine("level: " + Application.loadedLevelName);
		// FindObjectsOfTypeAll also returns inactive objects, so screens, waves and labels are all
		// filtered to those active in the hierarchy.
		foreach (GameScreen screen in Resources.FindObjectsOfTypeAll(typeof(GameScreen)))
		{
			if (screen.gameObject.activeInHierarchy) Console.WriteLine("screen: " + screen.name + " (" + screen.State + ")");
		}
		// The arena: the dots, the waves sending them and the bosses on screen.
		int dots = GameObject.FindGameObjectsWithTag("enemyDot").Length;
		if (dots > 0) Console.WriteLine("dots: " + dots);
		foreach (EnemyWaveBase wave in Resources.FindObjectsOfTypeAll(typeof(EnemyWaveBase)))
		{
			if (wave.gameObject.activeInHierarchy) Console.WriteLine("wave: " + wave.name);
		}
		foreach (GameObject boss in GameObject.FindGameObjectsWithTag("boss")) Console.WriteLine("boss: " + boss.name);
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player != null) Console.WriteLine("player at " + player.transform.position);
		foreach (UILabel label in Resources.FindObjectsOfTypeAll(typeof(UILabel)))
		{
			if (label.gameObject.activeInHierarchy && label.enabled) Console.WriteLine("label " + label.name + ": " + label.text);
		}
		foreach (tk2dTextMesh label in Resources.FindObjectsOfTypeAll(typeof(tk2dTextMesh)))
		{
			if (label.gameObject.activeInHierarchy && label.enabled) Console.WriteLine("label " + label.name + ": " + label.text);
		}
	}
}
