/*
 * Shows a menu of encounter prefabs as on-screen buttons and instantiates the one clicked. Start
 * resets the shared difficulty to 1 on a 1 to 20 scale and sends "DisablePauseTrigger". OnGUI lays
 * the prefabs out in columns on each GUI pass until a choice is made, and SpawnEncounter sets the
 * flag that stops the menu from drawing again.
 */
using UnityEngine;
using System.Collections.Generic;

public class EncounterPickerSpawner : MonoBehaviour 
{
	public float timeBetweenBosses = 3;
	
	float timeLeft;

	public List<GameObject> encounterWavePrefabs;

	public bool randomSelection;
	
	int _currentIndex = 0;
	List<GameObject> _deck;
	
	bool _spawned = false;
	
	// Use this for initialization
	void Start () 
	{
		_spawned = false;
		_deck = new List<GameObject>();
		_currentIndex = 0;
		timeLeft = timeBetweenBosses;
		Messenger.Invoke( "DisablePauseTrigger" );

		DifficultyCurveHandler.currentDifficulty = 1;
		DifficultyCurveHandler.maxDifficulty = 20;
		DifficultyCurveHandler.minDifficulty = 1;
	}
	
	void OnGUI()
	{
		if (!_spawned)
		{
			List<GameObject> unselectedWavePrefabs = new List<GameObject>();

			unselectedWavePrefabs.AddRange(encounterWavePrefabs);

			int xOffset = 0;

			// Each pass moves up to ten prefabs into one column, placed 305 pixels right of the
			// last; 23 prefabs give columns of 10, 10 and 3 at x 0, 305 and 610.
			while (unselectedWavePrefabs.Count > 0)
			{
				List<GameObject> subset = new List<GameObject>();

				int maxPerColumn = 10;

				if (maxPerColumn > unselectedWavePrefabs.Count)
					maxPerColumn = unselectedWavePrefabs.Count;

				for (int i = 0; i < maxPerColumn; i++)
				{
					subset.Add(unselectedWavePrefabs[i]);
				} // end for

				foreach (GameObject waveObject in subset)
				{
					unselectedWavePrefabs.Remove(waveObject);
				} // end foreach

				DrawButtons(xOffset, subset);

				xOffset += 305;
			} // end while
		}
	}

	void DrawButtons(int x, List<GameObject> prefabs)
	{
		GUILayout.BeginArea (new Rect(x, 50, 150, 600));

		foreach (GameObject prefab in prefabs) 
		{
			if (GUILayout.Button(prefab.name, GUILayout.Height(40), GUILayout.Width(150)))
			{
				SpawnEncounter(prefab);
			}
		} // end foreach

		GUILayout.EndArea ();
	} // end DrawButtons
	
	void Update () 
	{
	}
	
	void SpawnEncounter(GameObject prefab)
	{
		_spawned = true;

		Instantiate(prefab);
	}
	
} // end class 
