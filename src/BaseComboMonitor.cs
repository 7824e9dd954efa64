/*
 * Disables this component as soon as the weapon on its own GameObject broadcasts "weaponFinished";
 * subclasses inherit the listener through the virtual enable hooks.
 */
using UnityEngine;

public class BaseComboMonitor : MonoBehaviour
{
	public KillCounter killCounter;

	public virtual void Start()
	{
		this.Init();
	}

	private void Init()
	{
	}

	protected virtual void OnEnable()
	{
		Messenger<GameObject>.AddListener("weaponFinished", new Callback<GameObject>(this.OnWeaponFinished));
	}

	protected virtual void OnDisable()
	{
		Messenger<GameObject>.RemoveListener("weaponFinished", new Callback<GameObject>(this.OnWeaponFinished));
	}

	/// <summary>
	/// Every weapon's finish message reaches every listener, so the sender is compared with this
	/// object before disabling.
	/// </summary>
	private void OnWeaponFinished(GameObject weap)
	{
		if (weap == base.gameObject)
		{
			base.enabled = false;
		}
	}
}
