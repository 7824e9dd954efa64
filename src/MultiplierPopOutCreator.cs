/*
 * Spawns floating text pop-outs in response to messenger events: combo link names, generic
 * messages, weapon kill multipliers, and a delayed dot-value effect with a music change. Combo and
 * generic pop-outs stack upward above the player, each raising the next by popOutYIncrement, and
 * the stack height resets once popOutIncreaseTime passes with no new pop-out. Multiplier pop-outs
 * are not stacked.
 */
using UnityEngine;

public class MultiplierPopOutCreator : MonoBehaviour
{
	public GameObject popOutPrefab;
	public GameObject dotValuePrefab;
	public float popOutYIncrement;
	public float popOutIncreaseTime;
	public bool showMultiplierValue = true;
	public string themeMusicParameter;
	
	private GameObject _player;
	private float _popOutTimeLeft;
	private float _currentYIncrement;
	
	void Start()
	{
		// Pop-outs placed at the player read this reference, so an object tagged Player must exist
		// when Start runs.
		_player = GameObject.FindGameObjectWithTag("Player");
		_currentYIncrement = 0.0f;
	}
	
	void OnEnable()
	{
		Messenger<ComboChainLink>.AddListener("comboLinkAdded", OnLinkAdded);
		Messenger<int, KillCounter>.AddListener("multiplierAdded", OnMultiplierAdded);
		Messenger<string>.AddListener("genericPopOut", OnGenericMsg);
		Messenger.AddListener("dotValueMultipliedPopOut", ShowDotValueMultiplier);
	}
	
	void OnDisable()
	{
		Messenger<ComboChainLink>.RemoveListener("comboLinkAdded", OnLinkAdded);
		Messenger<int, KillCounter>.RemoveListener("multiplierAdded", OnMultiplierAdded);
		Messenger<string>.RemoveListener("genericPopOut", OnGenericMsg);
		Messenger.RemoveListener("dotValueMultipliedPopOut", ShowDotValueMultiplier);
	}
	
	void Update()
	{
		_popOutTimeLeft -= TimeManager.deltaTime;
		
		// Example: with popOutYIncrement 0.5, three quick pop-outs sit at +0, +0.5 and +1.0; once
		// the timer runs out the next starts at +0 again.
		if (_popOutTimeLeft <= 0)
		{
			_popOutTimeLeft = 0;
			_currentYIncrement = 0;
		}
	}
	
	public void OnLinkAdded(ComboChainLink link)
	{
		string msg = link.LinkName + " x" + ComboMonitor.Instance.MultiplierValue;
		
		if(!showMultiplierValue)
		{
			msg = link.LinkName;
		}
		
		CreatePopOut(msg);
	}
	
	public void OnGenericMsg(string msg)
	{
		CreatePopOut(msg);
	}
	
	private void CreatePopOut(string text)
	{
		Vector3 playerPos = _player.transform.position;
		playerPos.z -= 1;
		playerPos.y += _currentYIncrement;
		_currentYIncrement += popOutYIncrement;
		_popOutTimeLeft = popOutIncreaseTime;
		
		GameObject popOut = Instantiate(popOutPrefab, playerPos, Quaternion.identity) as GameObject;
		tk2dTextMesh popText = popOut.GetComponent<tk2dTextMesh>();
		
		popText.text = text;

		// Every tk2dTextMesh in the hierarchy gets the same text; GetComponentsInChildren also
		// returns the root mesh, which is committed again after the loop.
		tk2dTextMesh[] allTextMeshes = popOut.GetComponentsInChildren<tk2dTextMesh>();
		foreach (tk2dTextMesh c in allTextMeshes)
		{
			c.text = text;
			c.Commit();
		}
		
		popText.Commit();
	}
	
	public void OnMultiplierAdded(int number, KillCounter counter)
	{
		Vector3 position = Vector3.zero;
		
		// These weapon types show their multiplier at the weapon object's position; all others
		// show it at the player.
		if (counter.counterType == WeaponCounterType.Nuke ||
			counter.counterType == WeaponCounterType.MagicMissile  ||
			counter.counterType == WeaponCounterType.DeathLaser ||
			counter.counterType == WeaponCounterType.Brimstone  || 
			counter.counterType == WeaponCounterType.DotBombBoss)
		{
			position = counter.gameObject.transform.position;
		}
		else
		{
			position = _player.transform.position;
		}
		
		GameObject popOut = Instantiate(popOutPrefab, position, Quaternion.identity) as GameObject;
		tk2dTextMesh popOutText = popOut.GetComponent<tk2dTextMesh>();
		
		popOutText.text = "x" + number;
		popOutText.Commit();
	}
	
	private void ShowDotValueMultiplier()
	{
		// Invoke schedules by method name in seconds, so renaming these methods silently breaks
		// the calls.
		Invoke("_CreateDelayedValue", 2.0f);
		Invoke("_TransitionMusicBack", 4.0f);
	}
	
	private void _TransitionMusicBack()
	{
		Fabric.EventManager.Instance.SetParameter("music/all_themes", "BossVolume", 0.0f, null);
		Fabric.EventManager.Instance.SetParameter("music/all_themes", themeMusicParameter, 1.0f, null);
	}
	
	private void _CreateDelayedValue()
	{
		Instantiate(dotValuePrefab);
	}
}
