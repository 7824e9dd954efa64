/*
 * Shows one help panel at a time: index 0 on Start, then any index sent on the
 * helpPanelButtonClicked message while this component is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpPanelsHandler : MonoBehaviour
{
	public List<GameObject> panels;
	
	// Use this for initialization
	void Start ()
	{
		ShowPanel(0);
	}
	
	void OnEnable()
	{
		Messenger<int>.AddListener("helpPanelButtonClicked", ShowPanel);
	}
	
	void OnDisable()
	{
		Messenger<int>.RemoveListener("helpPanelButtonClicked", ShowPanel);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void ShowPanel(int index)
	{
		// An empty list ignores every request; otherwise index must lie within panels, because
		// every panel is hidden before the chosen one is shown.
		if (panels.Count > 0)
   		{
			HideAllPanels();
			panels[index].SetActive(true);
		}
	}
	
	void HideAllPanels()
	{
		foreach (GameObject o in panels)
		{
			o.SetActive(false);
		}
	}
}
