/*
 * Logs the click with the URL appended, then opens that URL.
 */
using UnityEngine;

public class GenericOpenURLButton : ButtonBase
{
	public string url;
	
	protected override void _OnClick()
	{
		SocialGamingManager.logEvent("clicked_" + url);
		Application.OpenURL(url);
	}
}
