using UnityEngine;

/// <summary>
/// A combo monitor that triggers a new combo when the player kills a certain number
/// of dots.
/// </summary>
public class KillCountComboMonitor : BaseComboMonitor
{
	public int[] thresholds = new int[] { 10, 20, 30, 40, 50 };
	public string[] messages = new string[] { "You Only Tilt Twice", "A Dot To Kill", "License To Tilt",
		"Tilt Another Day", "Tiltfall" };
	
	private int _currentIndex;
	
	public override void Start()
	{
		base.Start();	
		_currentIndex = 0;
	}
	
	private void Update()
	{
		// At most one threshold is passed per frame, so a jump past several thresholds fires their
		// links on successive frames. Thresholds must be ascending and messages at least as long
		// as thresholds.
		if (_currentIndex < thresholds.Length && killCounter.DotKills >= thresholds[_currentIndex])
		{
			ComboMonitor.Instance.AddLink(new ComboChainLink(messages[_currentIndex]));
			_currentIndex += 1;
		}
	}
}
