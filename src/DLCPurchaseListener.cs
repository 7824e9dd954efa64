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
	}
	
	void DisableCompletionLogic()
	{
		_disabledCompletionLogic = true;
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
		// Unsubscribes so the Messenger never calls into a destroyed listener.
		Messenger.RemoveListener( "DisableDLCCompletionLogic", DisableCompletionLogic );
	}
	
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
}
