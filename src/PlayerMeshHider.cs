/*
 * After delay seconds, each instance fires once to hide or show the Player-tagged object's mesh. A
 * static counter shared by all instances means nested hides need matching shows.
 */
using UnityEngine;

public class PlayerMeshHider : MonoBehaviour
{
	public float delay;
	public bool showMesh;
	PlayerMountData data;
	float timeLeft;
	bool triggered;
	
	// Use this for initialization
	void Start ()
	{
		triggered = false;
		timeLeft = delay;
		data = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMountData>();
	}
	
	// Update is called once per frame
	static int hiderCount = 0;
	void Update ()
	{
		timeLeft -= TimeManager.deltaTime;
		if(timeLeft <= 0 && !triggered)
		{
			triggered = true;
			if(!showMesh)
			{
				hiderCount++;
			}
			else
			{
				hiderCount--;
			}
			
			// Hides only when the count reaches 1. A second hider takes the count to 2 and changes
			// nothing.
			if(!showMesh && hiderCount == 1)
			{
				data.playerMesh.SetActive(false);
			}

			if(showMesh && hiderCount <= 0)
			{
				hiderCount = 0;
				data.playerMesh.SetActive(true);
			}
		}
	}
	
	public void ShowMeshAndDisable()
	{
		hiderCount--;
		// Clamps at zero so extra shows cannot leave the count negative; disabling the component
		// stops Update.
		if(hiderCount <= 0) {
			hiderCount = 0;
			data.playerMesh.SetActive(true);
			enabled = false;
		}
	}
}
