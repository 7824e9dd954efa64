/*
 * On Start, asks LoadScreenLogic to load the stored TargetLevel and survives the scene change.
 * When FinishedLoadingLevel arrives, it waits animDelay, plays every child GoKit tween flow and
 * destroys itself two seconds later.
 */
using UnityEngine;

public class SceneLoader : MonoBehaviour 
{
	public static string TargetLevel;

	public static string LastSceneLoaded
	{ get { return TargetLevel; } }
	
	public float animDelay;

	void Start()
	{
		DontDestroyOnLoad(gameObject);
		LoadScreenLogic.LoadLevelFromLoader(TargetLevel);
	}

	// Update is called once per frame
	void Update () 
	{		
	}
	
	void OnEnable()
	{
		Messenger.AddListener("FinishedLoadingLevel", OnFinishedLoadingLevel);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("FinishedLoadingLevel", OnFinishedLoadingLevel);
	}
	
	void OnFinishedLoadingLevel()
	{		
		Invoke("PlayAnim", animDelay);
	}
	
	void PlayAnim()
	{
		GoKitTweenFlowComponent[] flows = gameObject.GetComponentsInChildren<GoKitTweenFlowComponent>();
		foreach(GoKitTweenFlowComponent flow in flows)
		{
			flow.PlayFlow();
		}
		
		Destroy(gameObject, 2f);
	}
}
