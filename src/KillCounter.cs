using UnityEngine;

/// <summary>
/// Attach this to any weapon that needs to track the number of roll over kills.
/// </summary>
public class KillCounter : MonoBehaviour
{
	public WeaponCounterType counterType;
	
	private int _dotKills;
	private int _rollOverKills;
	
	public int DotKills
	{
		get { return _dotKills; }
		set { _dotKills = value; }
	}
	
	public int RollOverKills
	{
		get { return _rollOverKills; }
		set { _rollOverKills = value; }
	}
	
	void Start()
	{
	}
	
	void OnEnable()
	{
        Messenger<GameObject>.AddListener("weaponFinished", WeaponFinished);
        // Announces itself on every enable, so a re-enabled counter is reported again.
        Messenger<KillCounter>.Invoke("killCounterAdded", this);
	}
	
	void OnDisable()
	{
        Messenger<GameObject>.RemoveListener("weaponFinished", WeaponFinished);
	}
	
    /// <summary>
    /// Every counter receives every "weaponFinished", so only the one whose own object finished
    /// reacts.
    /// </summary>
    private void WeaponFinished(GameObject obj)
    {
        if (gameObject == obj)
        {
            OnWeaponEnd();
        }
    }
    
    private void OnWeaponEnd()
    {
        // Once the weapon is done, the multiplier its kills added pops out ("x14").
        int kills = _dotKills + _rollOverKills;
        if (kills > 0)
        {
            Messenger<int, KillCounter>.Invoke("multiplierAdded", kills, this);
        }
    }
	
	private bool IsInCombo()
	{
		return ComboMonitor.Instance.IsInCombo;
	}
}
