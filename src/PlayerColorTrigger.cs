/*
 * Registers with the PlayerColorControl on the object tagged Player. On each frame the player lies
 * within this sphere's X extent, it tints the player from targetColor at the center to the default
 * color at the edge.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Weapons/Player Color Trigger")]
[RequireComponent(typeof(SphereCollider))]
public class PlayerColorTrigger : MonoBehaviour 
{
	public Color targetColor;
	
	PlayerColorControl controller;
	SphereCollider colorCollider;
	
	Color defaultColor;
	
	// Use this for initialization
	void Start () 
	{
		colorCollider = gameObject.collider as SphereCollider;
		controller = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerColorControl>();
		controller.AddColorTrigger(this);
		defaultColor = controller.defaultColor;
	}
	
	void OnDestroy()
	{ 
		controller.RemoveColorTrigger(this);
	}
	
	void OnDisable()
	{
		controller.RemoveColorTrigger(this);
	}

	
	void Update () 
	{
		Vector3 thisPosition = gameObject.transform.position;
		        // Z is zeroed on both points so that only planar distance counts.
		        thisPosition.z = 0;
		
		Vector3 playerPosition = controller.gameObject.transform.position;
		        playerPosition.z = 0;
		
		Vector3 displacement = (playerPosition - thisPosition);
		float distance = displacement.magnitude;
		float rad = colorCollider.bounds.extents.x;
		
		if( distance <= rad )
		{ 
			// For example, a radius of 4 and a distance of 1 give interp 0.25, a color that is 75%
			// targetColor and 25% default. When triggers overlap, the last SetColor call in the
			// frame wins.
			float interp = distance / rad;
			
			Color finalColor = Color.Lerp(targetColor, defaultColor, interp );
			
			controller.SetColor(finalColor);
			
		}
	}
}
