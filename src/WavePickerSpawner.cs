/*
 * Shows an on-screen button for each wave prefab and spawns the wave that is clicked. It first
 * sets the difficulty handler to startingDifficulty, with bounds of 1 to 20, and disables the
 * pause trigger. After one wave is chosen the buttons stop being drawn.
 */
using UnityEngine;
using System.Collections.Generic;

public class WavePickerSpawner : MonoBehaviour {

    public List<GameObject> wavePrefabs;
    
    public int startingDifficulty = 1;
    public float timeBetweenBosses = 3f;

    private bool _spawned;

	// Use this for initialization
	void Start () {

        this._spawned = false;
        Messenger.Invoke("DisablePauseTrigger");
        DifficultyCurveHandler.currentDifficulty = this.startingDifficulty;
        DifficultyCurveHandler.maxDifficulty = 20;
        DifficultyCurveHandler.minDifficulty = 1;

	}
	
    void OnGUI()
    {

        if (!this._spawned)
        {
            List<GameObject> data = new List<GameObject>();
            data.AddRange(this.wavePrefabs);
            int columnX = 0;

            // The prefabs are split from the front into columns of at most ten, each 355 pixels
            // apart; 23 prefabs give columns of 10, 10 and 3 at x 0, 355 and 710.
            while (data.Count > 0)
            {
                List<GameObject> subList = new List<GameObject>();
                int subCount = 10;
                if (subCount > data.Count)
                {
                    subCount = data.Count;
                }
                for (int ii = 0; ii < subCount; ii++)
                {
                    subList.Add(data[ii]);
                }
                foreach (GameObject prefab in subList)
                {
                    data.Remove(prefab);
                }
                this.DrawButtons(columnX, subList);
                columnX += 355;
            }
        }

    
    }

    private void DrawButtons(int x, List<GameObject> prefabs)
    {
        
        GUILayout.BeginArea(new Rect(x, 50, 200, 600));
        foreach (GameObject prefab in prefabs)
        {
            if (GUILayout.Button(prefab.name, GUILayout.Height(40), GUILayout.Width(150)))
            {
                this.SpawnWave(prefab);
            }
        }
        GUILayout.EndArea();
    
    }

    private void SpawnWave(GameObject prefab)
    {
        // The flag is set here, so from the next OnGUI pass no buttons are drawn and only one wave
        // can be picked.
        this._spawned = true;
        Object.Instantiate(prefab);
    }
}
