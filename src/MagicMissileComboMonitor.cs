/*
 * Listens for magic missile triggers and adds a combo link each time the same color index repeats
 * enough times in a row; a different color restarts the run at one.
 */
using UnityEngine;

public class MagicMissileComboMonitor : MonoBehaviour
{
	private int _count;
	private int _lastIndex;
	
	public int triggerCount = 3;
	public string comboName = "Color Coordinated";
	
	void Start()
	{
		_lastIndex = -1;
	}
	
	void OnEnable()
	{
		Messenger<int>.AddListener("magicMissileTriggered", OnMissileTriggered);
	}
	
	void OnDisable()
	{
		Messenger<int>.RemoveListener("magicMissileTriggered", OnMissileTriggered);
	}
	
	private void OnMissileTriggered(int colorIndex)
	{
		// only count hits within consecutive triggering of the missile
		if (_lastIndex < 0)
		{
			_count = 1;
		}
		else
		{
			if (_lastIndex != colorIndex)
			{
				CancelCombo();
			}
			else
			{
				CountTowardsCombo();
			}
		}

		_lastIndex = colorIndex;
	}
	
	private void CancelCombo()
	{
		_count = 1;
	}
	
	private void CountTowardsCombo()
	{
		_count += 1;
		// Modulo lets a long run fire repeatedly: with triggerCount 3, the third, sixth and ninth
		// same-color triggers each add a link.
		if (_count % triggerCount == 0)
		{
			TriggerCombo();
		}
	}
	
	private void TriggerCombo()
	{
		ComboMonitor.Instance.AddLink(new ComboChainLink(comboName));
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
