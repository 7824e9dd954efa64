using UnityEngine;

/// <summary>
/// Shows the text of a challenge notice.
/// </summary>
public class ChallengeMessage : MonoBehaviour
{
	public UILabel messageLabel;

	public void SetMessage(string message)
	{
		messageLabel.text = message;
	}
}
