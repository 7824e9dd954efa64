using UnityEngine;
using System.Collections;

public class GameOverShareScoreButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        StartCoroutine(ShareAtEndOfFrame());
    }

    // The screen is read once the frame is drawn, and the shot is let go once shared.
    IEnumerator ShareAtEndOfFrame()
    {
        yield return new WaitForEndOfFrame();
        Texture2D shotTextureToSave = GrabScreen();
        AndroidSocialGate.StartShareIntent("Share Highscore", "I tilted, I lived, and I’ve got the pointonium to prove it. #GauntletsRevenge\n https://play.google.com/store/apps/details?id=com.example.tilttolivegauntletsrevenge", shotTextureToSave, string.Empty);
        Destroy(shotTextureToSave);
    }

    /// <summary>
    /// Captures the whole screen at its current resolution.
    /// </summary>
    Texture2D GrabScreen()
    {
        Texture2D sShot = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);

        // ReadPixels copies from the active render target. Apply then commits the pixels to the
        // texture.
        sShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        sShot.Apply();

        return sShot;
    }
}
