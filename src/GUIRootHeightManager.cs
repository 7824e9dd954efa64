using UnityEngine;

public class GUIRootHeightManager : MonoBehaviour {

	public Camera guiCam;
	public UIAtlas atlasRef;

	// Use this for initialization
	void Start () {

        UIRoot root = gameObject.GetComponent<UIRoot>();
        
		// Only the iPad gets a fixed root height; other devices keep the UIRoot settings.
		if (DeviceInfo.IsOniPad)
		{
			int newRootHeight = 426;
			root.manualHeight = newRootHeight;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
