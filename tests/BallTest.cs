using UnityEngine;
using Xunit;

public class BallTest : GameTest
{
	void StartBallRound()
	{
		Run(1);
		UIState.Instance.LevelToLoad = Scenes.BallLevel;
		ScreenManager.instance.AddScreen("UI_BrimstoneTutorial");
		Run(1);
		Command("click Skip");
		Run(3);
	}

	[Fact]
	public void Explore()
	{
		StartBallRound();
		Run(5);
		Transform pt = GameObject.FindGameObjectWithTag("Player").transform;
		log.AppendLine("ballstart " + GameObject.FindGameObjectWithTag("soccerball").transform.position);
		foreach (string c in System.IO.File.ReadAllLines("/tmp/b9/cmds"))
		{
			Command(c);
			log.AppendLine(c + " player " + pt.position + " ball " + GameObject.FindGameObjectWithTag("soccerball").transform.position + " score " + GameObject.Find("Score").GetComponent<UILabel>().text);
		}
		System.IO.File.WriteAllText("/tmp/b9/log.txt", log.ToString());
	}
}
