/*
 * At startup, picks one set of atlas and font resource names according to whether the device is an
 * iPad and whether it is retina. It then points each used NGUI atlas and font at its loaded
 * replacement and unloads unused assets. The name arrays are matched by index to usedAtlasses and
 * usedFonts, so each chosen array must be at least as long.
 */
using UnityEngine;

public class NGUIResolutionSetup : MonoBehaviour {

	public UIAtlas[] usedAtlasses;
	public string[] sdAtlasses;
	public string[] retinaAtlasses;
	public string[] hdAtlasses;
	public string[] hdretAtlasses;
	public UIFont[] usedFonts;
	public string[] sdFonts;
	public string[] retFonts;
	public string[] hdFonts;
	public string[] udFonts;

	void Awake() {
		if ((sdAtlasses.Length != hdretAtlasses.Length) && (sdFonts.Length != udFonts.Length)) {
			Debug.LogError("Low res and high res atlasses do not fit!");
			return;
		}
		
		string[] atlasArray = null;
		string[] fontArray = null;
		if (DeviceInfo.IsOniPad == true) {
			if (DeviceInfo.IsRetina == true){
				atlasArray = hdretAtlasses;
				fontArray = udFonts;
			} else {
				atlasArray = hdAtlasses;
				fontArray = hdFonts;
			}
		} else {
			if (DeviceInfo.IsRetina == true){
				atlasArray = retinaAtlasses;
				fontArray = retFonts;
			} else {
				atlasArray = sdAtlasses;
				fontArray = sdFonts;
			}
		}
		for (int i =0; i < usedAtlasses.Length; i++) {
			UIAtlas atlas = usedAtlasses[i];
			atlas.replacement = LoadAtlas("nguiatlases/" + atlasArray[i]);
			if (atlas.replacement == null) {
				Debug.Log("failed to load?");
			}
		}
		
		for (int i =0; i < usedFonts.Length; i++) {
			UIFont font = usedFonts[i];
			font.replacement = LoadFont("nguifonts/Fonts/" + fontArray[i]);
		}
		
		// Runs after the replacements are assigned, so assets no longer referenced can be
		// released.
		Resources.UnloadUnusedAssets();
	}
	
	void OnDisable() {
	}
	
	UIFont LoadFont(string path) {
		GameObject fontObject = Resources.Load(path, typeof(GameObject)) as GameObject;
		// Yields null when nothing loads at the path, instead of calling GetComponent on null.
		return fontObject == null ? null : fontObject.GetComponent<UIFont>();
	}
	
	UIAtlas LoadAtlas(string path) {
		GameObject atlasObject = Resources.Load(path, typeof(GameObject)) as GameObject;
		return atlasObject == null ? null : atlasObject.GetComponent<UIAtlas>();
	}
}
