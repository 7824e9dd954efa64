// Stand-in for the review prompt and the Android share sheet: they only print what they were asked.
using UnityEngine;

public static class ReviewRequestPlugin
{
	public static bool ShouldAskForReview() { return false; }
	public static void AskForReview() { Debug.Log("ReviewRequest: AskForReview"); }
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, Texture2D image, string chooserTitle)
	{
		Debug.Log("AndroidSocialGate: StartShareIntent " + caption + ": " + message.Replace('\n', ' '));
	}
}
