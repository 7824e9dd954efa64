// The music of the main menu and of every level, as the sound example has it: the theme, the mixer's
// preset (the menu's, or the game's in a level), the theme's reset after the holding-position screen,
// the pitch warp on a hit and the theme's pause.
using UnityEngine;

public static partial class Scenes
{
	static partial void MusicInScene(string scene)
	{
		Music(scene != Boot);
	}

	static GameObject Music(bool inGame)
	{
		GameObject music = new GameObject("Music");
		music.AddComponent<ThemePlayer>().themesToPlay = new[] { "music/theme" };
		Set<SwapPreset>(music, s => { s.from = inGame ? "ThemeMusic" : "InGameMusic"; s.to = inGame ? "InGameMusic" : "ThemeMusic"; });
		music.AddComponent<WarpMusic>();
		music.AddComponent<PauseAudioListener>().soundEventName = "music/theme";
		music.AddComponent<ThemeMusicResetter>().themeResetterPrefab = Engine.Prefab("Music/ThemeResetter");
		return music;
	}
}
