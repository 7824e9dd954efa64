/*
 * Drives the combo highlight from ComboMonitor and messages. A new link shows the toggles, replays
 * the increase animation and writes "x" plus the multiplier. When the combo timer falls below 1.34
 * seconds, the expire animation plays and a hide and a sound are scheduled. A further link cancels
 * both. The toggles are hidden when the combo or the game ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class ComboBackgroundHighlight : MonoBehaviour
{
	public List<GameObject> comboToggles;

	public tk2dTextMesh label;

	private float _time;

	public GameObject glow;

	public string increaseAnimName;

	public string expireAnimName;

	private Vector3 origGlowScale;

	private float[] _labelSizes;

	private void Awake()
	{
		this.origGlowScale = this.glow.transform.localScale;
		this._labelSizes = new float[]
		{
			0.4f,
			0.28f,
			0.23f
		};
	}

	private void Start()
	{
	}

	private void Update()
	{
		ComboMonitor monitor = ComboMonitor.Instance;
		if (monitor == null)
		{
			return;
		}
		// Fires only when the timer crosses below 1.34 this frame, because _time holds last
		// frame's value.
		if (monitor.ComboTimeLeft < 1.34f && this._time >= 1.34f)
		{
			base.animation.Rewind(this.expireAnimName);
			base.animation.Play(this.expireAnimName);
			// The hide comes 1.34 seconds later and the sound 1 second later, which lines up with
			// the timer running out.
			base.Invoke("ToggleComboOff", 1.34f);
			base.Invoke("PlayComboOffSound", 1f);
		}
		this._time = monitor.ComboTimeLeft;
	}

	private void OnEnable()
	{
		Messenger.AddListener("comboEnded", new Callback(this.ComboEnded));
		Messenger<ComboChainLink>.AddListener("comboLinkAdded", new Callback<ComboChainLink>(this.ComboLinkAdded));
		Messenger.AddListener("GameHasEnded", new Callback(this.OnGameEnd));
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("comboEnded", new Callback(this.ComboEnded));
		Messenger<ComboChainLink>.RemoveListener("comboLinkAdded", new Callback<ComboChainLink>(this.ComboLinkAdded));
		Messenger.RemoveListener("GameHasEnded", new Callback(this.OnGameEnd));
	}

	private void ComboEnded()
	{
		this.ToggleComboOff();
	}

	private void OnGameEnd()
	{
		this.ToggleComboOff();
	}

	private void ComboLinkAdded(ComboChainLink link)
	{
		// A new link cancels the pending hide and combo-lost sound so the highlight stays up.
		base.CancelInvoke("ToggleComboOff");
		base.CancelInvoke("PlayComboOffSound");
		foreach (GameObject toggle in this.comboToggles)
		{
			toggle.SetActive(true);
		}
		base.animation.Stop(this.expireAnimName);
		base.animation.Rewind(this.increaseAnimName);
		base.animation.Play(this.increaseAnimName);
		// Resets any scale the expire animation left on the glow.
		this.glow.transform.localScale = this.origGlowScale;
		this._time = ComboMonitor.Instance.ComboTimeLeft;
		this.label.text = "x" + ComboMonitor.Instance.MultiplierValue.ToString();
		this.label.Commit();
		this.Sizelabel(this.label.text);
	}

	private void Sizelabel(string text)
	{
		// Index is text length minus two: "x2" uses 0.4, "x10" uses 0.28, and "x100" uses 0.23.
		// MultiplierValue never exceeds 100, so the length is never above four.
		float size = this._labelSizes[text.Length - 2];
		this.label.gameObject.transform.localScale = new Vector3(size, size, size);
	}

	private void PlayComboOffSound()
	{
		Fabric.EventManager.Instance.PostEvent("common/combo_lost", Fabric.EventAction.PlaySound, base.gameObject);
	}

	private void ToggleComboOff()
	{
		foreach (GameObject toggle in this.comboToggles)
		{
			toggle.SetActive(false);
		}
	}
}
