/*
 * Loads the tilt sensitivity setting at startup. It then opens the configured starting screen, or
 * shows the message confirmation dialogue instead when testIAP is set.
 */
using UnityEngine;

public class UIBootStrap : MonoBehaviour {

	public string startingScreenName;

	//testing
	public bool testIAP;

	void Start () 
	{
		TiltSensitivitySetting.LoadSetting();
		if(testIAP){
			TestIAP();
		}else{
			ScreenManager.instance.AddScreen( startingScreenName );
		}

	}

	/// <summary>
	/// Both callbacks are null, so either button only closes the dialogue.
	/// </summary>
	public void TestIAP(){
		DLCService.instance.init ();

		PurchasableItem removeAds = Unibiller.GetPurchasableItemById("com.telnetor.ttlgr.noads");
		string localizedPrice = "$1.99";
		string.IsNullOrEmpty(removeAds.localizedPriceString).ToString();

		string message = string.Format("Would you like to remove ads\n for {0} and directly support \nOne Man Left?", localizedPrice);

		ConfirmDialogue.ShowConfirmScreen(message, null, null);
	}
	

	void Update () {
	
	}
}
