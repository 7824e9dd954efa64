using UnityEngine;

public class FreezeButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        GUILayout.BeginArea(new Rect(50.0f, 50.0f, 150.0f, 600.0f));
        if (GUILayout.Button("Freeze!", GUILayout.Height(40.0f), GUILayout.Width(150.0f)))
        {
            // Pauses for one second per press.
            FreezeFrameScript.FreezeGame(1f);
        }
        // EndArea must pair with BeginArea each OnGUI call, or Unity's GUILayout state is left
        // unbalanced.
        GUILayout.EndArea();
    }
}
