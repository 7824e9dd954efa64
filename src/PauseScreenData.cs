using UnityEngine;
using System;

public class PauseScreenData : MonoBehaviour
{
	public UILabel pauseLabel;
	
	// Use this for initialization
	void Start ()
	{
		GameObject ourScoreKeeper = GameObject.FindGameObjectWithTag("scoreKeeper");
		// Stays 0 when there is no score keeper, so the label reads 0:00.
		int time = 0;
		if(ourScoreKeeper != null)
		{
			ScoreData data = GameObject.FindGameObjectWithTag("scoreKeeper").GetComponent<ScoreData>();
	
			time = (int)data.elapsedTime;
		}
		
	
		//the time label
		pauseLabel.text = String.Format("{0:0}:{1:00}", Mathf.Floor(time/60), time%60);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
