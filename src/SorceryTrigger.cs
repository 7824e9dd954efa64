using UnityEngine;

public class SorceryTrigger : MonoBehaviour
{
	int _count;

	void Start () 
    {
        _count = 0;
	}

  void OnEnable()
  {
    // Every added combo link counts once, regardless of the link itself.
    Messenger<ComboChainLink>.AddListener("comboLinkAdded", OnCombo);
  }

  void OnDisable()
  {
    Messenger<ComboChainLink>.RemoveListener("comboLinkAdded", OnCombo);
  }

  void OnCombo(ComboChainLink link)
  {
    _count++;
  }

  void Update() 
  {
	}
}
