using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// A medal is won once: finishing the level again unlocks nothing new and slams nothing in.
public class Round4bTest : GameTest
{
	static PlayerControl Player() { return GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>(); }

	[Fact]
	public void AMedalWonAgainIsShownWithoutASlam()
	{
		Run(1);
		LoadScreenLogic.LoadLevel(Scenes.Gauntlet);
		Run(5);
		Player().MakeInvincible(100);
		Run(31);
		Command("click Retry");
		Run(5);
		Player().MakeInvincible(100);
		for (int i = 0; i < 40; i++)
		{
			Run(0.25f);
			Assert.Null(GameObject.Find("UI_MedalSlammerScreen(Clone)"));
		}
		Assert.True(GameObject.Find("FinishedGameWon").activeInHierarchy);
		Assert.Single(Regex.Matches(log.ToString(), "award unlocked: PointoniumMines Normal FinishedGame"));
	}
}
