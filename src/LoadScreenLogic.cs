/*
 * Loads scenes in two hops through an intermediate loading scene. LoadLevel sends
 * AboutToLoadLevel, clears the screens, shows the loading prefab and stores the real target in
 * SceneLoader.TargetLevel. It then spawns a LoadScreenLogic that loads the empty loading scene
 * after 1.2 seconds. SceneLoader then calls LoadLevelFromLoader, whose instance has no delay and
 * loads the target. Each instance survives the scene change, loads asynchronously, sends
 * FinishedLoadingLevel and destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class LoadScreenLogic : MonoBehaviour {
    public string levelToLoad = "UI_MainMenu";
    public GameObject blackOut;
	
	private float _delay;
	private bool _loading;

	// Use this for initialization
	void Start() {
        DontDestroyOnLoad(gameObject);
	}

    private IEnumerator Load() {
        // With an empty name nothing loads, and this object is never destroyed.
        if (levelToLoad != string.Empty) {
            AsyncOperation op = GameStartUp.LoadLevelAsync(levelToLoad);
            _loading = true;
            yield return op;

            Messenger.Invoke("FinishedLoadingLevel");
            Destroy(gameObject);
        }
    }

	// Update is called once per frame
	void Update() {
        _delay -= Time.deltaTime;
        if (_delay < 0 && !_loading) {
            _loading = true;
            StartCoroutine(Load());
        }
	}

    public static void LoadLevel(string levelName)
    {
        LoadLevel(levelName, false);
    }

    public static void LoadLevel(string levelName, bool blackOut) {
        Messenger.Invoke("AboutToLoadLevel");
        ScreenManager.instance.RemoveAllScreens(true);
        ScreenManager.instance.LoadScreenObject("LoadingPrefab");

        GameObject go = new GameObject();
        LoadScreenLogic logic = go.AddComponent<LoadScreenLogic>();
		logic.levelToLoad = "EmptyLoadingScene";
        if (DeviceInfo.IsOniPad)
        {
            logic.levelToLoad = "EmptyLoadingScene-hd";
        }
		logic._delay = 1.2f;

		SceneLoader.TargetLevel = levelName;
    }

    public static void LoadLevelFromLoader(string levelName)
    {
		GameObject go = new GameObject();
        LoadScreenLogic logic = go.AddComponent<LoadScreenLogic>();
		logic.levelToLoad = levelName;
    }
}
