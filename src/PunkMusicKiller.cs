using UnityEngine;

public class PunkMusicKiller : MonoBehaviour
{
    public PunkMusic music;

    // Use this for initialization
    void Start ()
    {
        // Counts down the shared total early; the later OnDisable is then ignored.
        music.BringDown();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
