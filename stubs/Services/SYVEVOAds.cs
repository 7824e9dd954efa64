// Stand-in for the ads service: no ad is ever shown.
using UnityEngine;

public static class SYVEVOAds
{
	public static bool IsShowingOverNewsItem { get { return false; } }
	public static void CacheInGame() { }
	public static void CachePause() { }
	public static void ShowInGame() { Debug.Log("Ads: ShowInGame (none shown)"); }
	public static void ShowInPause() { Debug.Log("Ads: ShowInPause (none shown)"); }
}
