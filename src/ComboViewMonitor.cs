/*
 * Shows the combo label and animates its scale with Go tweens in response to combo messages. Each
 * added link records its name, restarts an elastic scale-up from near zero and rebuilds the text;
 * when that finishes, an endless ping-pong pulse between 1 and 1.1 takes over. Ending the combo
 * clears the names and plays a shrink back to 0.01, after which the text is rebuilt. The three
 * tweens are built once, kept with autoRemoveOnComplete off, and reused by removing and re-adding
 * them to Go.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComboViewMonitor : MonoBehaviour {

	// Begin publicly accessible elements
	public UILabel comboLabel;
	// End public elements
	
	private List<string> _comboList;
	
	/// <summary>
	/// Each tween is null until its first use, which is why OnDisable checks before removing it.
	/// </summary>
	private GoTween _addLinkTween;
	private GoTween _endLinkTween;
	private GoTween _pulseTween;
			
	// Use this for initialization
	private void Start () {
		
		_comboList = new List<string>();
				
		// BuildLabel reads ComboMonitor.Instance, so that object must exist by Start.
		BuildLabel();
	}
	
	private void OnDisable()
	{	
		Messenger<ComboChainLink>.RemoveListener("comboLinkAdded", OnLinkAdded);
		Messenger.RemoveListener("comboEnded", OnComboEnded);
		
		if (_addLinkTween != null) { Go.removeTween(_addLinkTween); }
		if (_endLinkTween != null) { Go.removeTween(_endLinkTween); }
		if (_pulseTween != null) 	{ Go.removeTween(_pulseTween); }
	}
	
	private void OnEnable()
	{			
		Messenger<ComboChainLink>.AddListener("comboLinkAdded", OnLinkAdded);
		Messenger.AddListener("comboEnded", OnComboEnded);
		
		// Default to off
		gameObject.transform.localScale = new Vector3(0.01f,0.01f,0.01f);
	}
	
		
	private void OnLinkAdded(ComboChainLink link)
	{		
		_comboList.Add(link.LinkName);
		
		BounceIn();
		
		// Update the Combo Label
		BuildLabel();
	}
	
	private void BounceIn()
	{
		if (_addLinkTween == null) {
			
			ScaleTweenProperty scaleUp = new ScaleTweenProperty(Vector3.one, false);
			GoTweenConfig myConfig  = new GoTweenConfig();
			myConfig.addTweenProperty( scaleUp );
			myConfig.setEaseType( GoEaseType.ElasticOut );
							
			_addLinkTween = new GoTween(gameObject.transform, 0.5f, myConfig, OnFinishBounceIn);
			_addLinkTween.autoRemoveOnComplete = false;
		}		
		
		// Remove the pulse
		Go.removeTween(_pulseTween);
		
		// Reset before pulling up
		gameObject.transform.localScale = new Vector3(0.01f,0.01f,0.01f);
		
		// Restart the bounce in
		Go.addTween(_addLinkTween);
		// Restarting on every link replays the pop from the start, so links in quick succession do
		// not queue.
		_addLinkTween.restart(false);		
	}
	
	private void OnFinishBounceIn(AbstractGoTween tween)
	{
		PulseIdle();
	}

	
	private void BounceOut()
	{
		if (_endLinkTween == null) {
			
			ScaleTweenProperty scaleDown = new ScaleTweenProperty(new Vector3(0.01f,0.01f,0.01f), false);
			GoTweenConfig myConfig  = new GoTweenConfig();
			myConfig.addTweenProperty( scaleDown );
			myConfig.setEaseType( GoEaseType.BackIn );
			
			_endLinkTween = new GoTween(gameObject.transform, 0.5f, myConfig, OnFinishBounceOut);
			_endLinkTween.autoRemoveOnComplete = false;
		}		
		
		// Remove the bounce in and the pulse before the end, so neither runs on after it
		Go.removeTween(_addLinkTween);
		Go.removeTween(_pulseTween);
		// Setting full size first makes the shrink start from 1 even if the bounce-in or pulse
		// stopped midway.
		gameObject.transform.localScale = Vector3.one;
		
		// Restart the bounce out
		Go.addTween(_endLinkTween);
		_endLinkTween.restart(false);
	}
	
	private void PulseIdle()
	{
		if (_pulseTween == null) {
			
			ScaleTweenProperty scaleDown = new ScaleTweenProperty(new Vector3(1.1f,1.1f,1.1f), false);
			GoTweenConfig myConfig  = new GoTweenConfig();
			myConfig.addTweenProperty( scaleDown );
			myConfig.setEaseType( GoEaseType.SineInOut );
			// With -1 iterations and PingPong the pulse runs until BounceIn, BounceOut or
			// OnDisable removes it.
			myConfig.setIterations(-1);
			myConfig.loopType = GoLoopType.PingPong;
			
			_pulseTween = new GoTween(gameObject.transform, 0.6f, myConfig, null);
			_pulseTween.autoRemoveOnComplete = false;
		}		
		
		// Remove the pulse before restarting it
		Go.removeTween(_pulseTween);
		gameObject.transform.localScale = Vector3.one;
		
		// Restart the pulse
		Go.addTween(_pulseTween);
		_pulseTween.restart(false);		
	}
	
	private void OnFinishBounceOut(AbstractGoTween tween)
	{
		// Rebuilding after the shrink makes the label show the multiplier as it stands once the
		// combo has ended.
		BuildLabel();
	}
	
	private void OnComboEnded()
	{
		_comboList.Clear();
		
		BounceOut();
	}
	
	// Helper functions	
	private void BuildLabel()
	{		
		// Build name
		comboLabel.text = " Combo Bonus!";
		
				
		// Show mulitplier
		int mult = ComboMonitor.Instance.MultiplierValue;
		// The multiplier is appended only above 1; a value of 3 gives " Combo Bonus!   x3".
		if (mult  > 1) {
			comboLabel.text += "   x" + ComboMonitor.Instance.MultiplierValue.ToString();
		}
				
	}
}
