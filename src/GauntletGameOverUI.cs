using UnityEngine;

/// <summary>
/// Refresh is public and does nothing.
/// </summary>
public class GauntletGameOverUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Refresh()
	{

	}
}
