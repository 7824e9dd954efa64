/*
 * Single-instance combo tracker: each trick added by AddLink is stored as a link and resets the
 * combo timer to comboLiveTime. Update counts the timer down and ends the combo at zero. Starting,
 * growing and ending a combo are broadcast as "comboStarted", "comboLinkAdded" and "comboEnded".
 * While any boss exists, the timer pauses and new links are ignored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ComboMonitor : MonoBehaviour
{
	private static ComboMonitor _instance;

	private List<ComboChainLink> _links;

	private float _comboTimeLeft;

	private int _bestMultiplierValue;

	public float comboLiveTime = 10f;

	public static ComboMonitor Instance
	{
		get
		{
			return ComboMonitor._instance;
		}
	}

	public bool IsInCombo
	{
		get
		{
			return this._links.Count > 0;
		}
	}

	public int MultiplierValue
	{
		get
		{
			// The multiplier is links plus one, capped at 100: no links gives 1, and three links
			// give 4.
			return Mathf.Min(this._links.Count + 1, 100);
		}
	}

	public int BestMultiplierValue
	{
		get
		{
			return this._bestMultiplierValue;
		}
	}

	public float ComboTimeLeft
	{
		get
		{
			return this._comboTimeLeft;
		}
	}

	private void Awake()
	{
		// The last Awake wins and OnDestroy clears it; readers such as ComboBackgroundHighlight
		// check for null.
		ComboMonitor._instance = this;
		this._links = new List<ComboChainLink>();
		this._bestMultiplierValue = 0;
	}

	private void OnDestroy()
	{
		ComboMonitor._instance = null;
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (this.IsInCombo && BossSpawnHandler.BOSS_COUNT == 0)
		{
			this._comboTimeLeft -= TimeManager.deltaTime;
			if (this._comboTimeLeft <= 0f)
			{
				this.EndCombo();
			}
		}
	}

	public void EndCombo()
	{
		if (this._links.Count > 0)
		{
			// Broadcast before the clear, so listeners still see the ending combo's links and
			// multiplier.
			Messenger.Invoke("comboEnded");
			this._links.Clear();
		}
	}

	public void OnComboStarted()
	{
		Messenger.Invoke("comboStarted");
	}

	public void AddLink(ComboChainLink combo)
	{
		if (BossSpawnHandler.BOSS_COUNT > 0)
		{
			return;
		}
		Fabric.EventManager.Instance.PostEvent("common/combo_triggered", Fabric.EventAction.PlaySound, base.gameObject);
		// Every link restores the full timer; the combo ends only after comboLiveTime passes with
		// no new link.
		this._comboTimeLeft = this.comboLiveTime;
		this._links.Add(combo);
		if (this._links.Count == 1)
		{
			// "comboStarted" comes before "comboLinkAdded" for the first link.
			this.OnComboStarted();
		}
		Messenger<ComboChainLink>.Invoke("comboLinkAdded", combo);
		if (this._bestMultiplierValue < this.MultiplierValue)
		{
			this._bestMultiplierValue = this.MultiplierValue;
		}
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("trickName", combo.LinkName);
		SocialGamingManager.logEventWithParameters("trick_executed", parameters, false);
	}

	private void PrintCombo()
	{
		string text = string.Empty;
		foreach (ComboChainLink comboChainLink in this._links)
		{
			text = text + comboChainLink.ToString() + " + ";
		}
		text = text.TrimEnd(" + ".ToCharArray());
	}
}
