/*
 * Logs a click event named after the Android URL, then opens that URL.
 */
using UnityEngine;

public class PlatformSpecificOpenURL : ButtonBase {
	public string iOSURL;
	public string androidURL;

	protected override void _OnClick()
	{
		SocialGamingManager.logEvent("clicked_" + androidURL, false);
		Application.OpenURL(androidURL);
	}
}
