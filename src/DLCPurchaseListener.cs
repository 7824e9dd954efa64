using UnityEngine;
using System.Collections.Generic;

public class DLCPurchaseListener : MonoBehaviour
{

	[System.Serializable]
	public class DLCPurchaseFinishedData
	{
		public string itemID;
		public GameObject lockSymbol;
		public MenuItemListener menuListenerToEnable;
		public GameObject upsellBladeToDelete;
		public AudioClip unlockSoundClip;
	}

	public List<DLCPurchaseFinishedData> items;
	
	/// <summary>
	/// Set once the "DisableDLCCompletionLogic" message arrives; nothing here resets it.
	/// </summary>
	private bool _disabledCompletionLogic;
	
	// Use this for initialization
	void Awake()
	{
		_disabledCompletionLogic = false;
		Messenger.AddListener( "DisableDLCCompletionLogic", DisableCompletionLogic );
		Unibiller.onPurchaseComplete += HandleonPurchaseComplete;
		Unibiller.onTransactionsRestored += HandleonTransactionsRestored;
	}
	
	void DisableCompletionLogic()
	{
		_disabledCompletionLogic = true;
	}
	
	/// <summary>
	/// A purchase made while the menu is open unlocks its item with the sound and effects, and shows
	/// the mode's buttons if its item is in front.
	/// </summary>
	void HandleonPurchaseComplete (PurchasableItem purchased)
	{
		if (_disabledCompletionLogic) return;
		foreach (DLCPurchaseFinishedData item in items)
		{
			if (item.itemID != purchased.Id) continue;
			Unlock(item);
			AudioSource.PlayClipAtPoint(item.unlockSoundClip, transform.position);
			DoFX();
		}
		Messenger.Invoke("ReemittChangeItem");
	}

	void Unlock(DLCPurchaseFinishedData item)
	{
		Destroy(item.lockSymbol);
		Destroy(item.upsellBladeToDelete);
		item.menuListenerToEnable.dlcLocked = false;
	}

	void HandleonTransactionsRestored (bool obj)
	{
		GameStartUp.LoadLevel("MainMenu");
	}

	void DoFX()
	{
		Fabric.EventManager.Instance.PostEvent("common/revival_target_enter_stage", Fabric.EventAction.PlaySound, gameObject);
		// The main camera must carry a CameraWhiteFlash component, or this throws.
		Camera.main.GetComponent<CameraWhiteFlash>().FlashWhite(0.4f);
		Messenger<float, float, int>.Invoke("camShake", 0.02f, 0.2f, LayerMask.NameToLayer("2D UI")); 

	}

	void OnDestroy()
	{
		// Unsubscribes so the Messenger and the store never call into a destroyed listener.
		Messenger.RemoveListener( "DisableDLCCompletionLogic", DisableCompletionLogic );
		Unibiller.onPurchaseComplete -= HandleonPurchaseComplete;
		Unibiller.onTransactionsRestored -= HandleonTransactionsRestored;
	}
	
	// Items bought before are unlocked quietly.
	void Start()
	{
		foreach (DLCPurchaseFinishedData item in items)
		{
			if (Unibiller.GetPurchaseCount(item.itemID) > 0) Unlock(item);
		}
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
}
