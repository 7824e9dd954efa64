/*
 * Holds the tint of the first material on the player mesh. PlayerColorTrigger instances register
 * here and set the color; while none are registered, Update resets it to defaultColor every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerColorControl : MonoBehaviour 
{	
	public SkinnedMeshRenderer mesh;

	[HideInInspector]
	public Color currentColor;
	
	List<PlayerColorTrigger> colorTriggers;

	Material _coreColor;
	
	public Color defaultColor =  new Color(0.484375f, 0.484375f, 0.484375f, 1.0f);
	public Color nukeColor = new Color(0.65234375f, 0.37109375f, 0f, 1f);
	
	// Use this for initialization
	void Start () 
	{
		
		colorTriggers = new List<PlayerColorTrigger>();
		// Reading materials gives this renderer its own material instances, so the tint changes
		// only this mesh.
		_coreColor = mesh.materials[0];
		_coreColor.SetColor("_Color", defaultColor);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(colorTriggers.Count == 0)
		{ 
			SetColor(defaultColor);
		}
	}
	
	public void AddColorTrigger( PlayerColorTrigger trigger )
	{ 
		// Duplicates are skipped so that a single Remove call fully unregisters a trigger.
		if( !colorTriggers.Contains(trigger) )
		{ 
			colorTriggers.Add(trigger);
		}
	}
	
	public void RemoveColorTrigger( PlayerColorTrigger trigger ) 
	{ 
		colorTriggers.Remove(trigger);
	}
	
	public void SetColor( Color c )
	{ 
		currentColor = c;
		_coreColor.SetColor("_Color", currentColor);
		
	}
}
