using UnityEngine;
using System.Collections.Generic;

public class PointoniumBurstSFX : MonoBehaviour {

    public List<string> gemSounds;

    /// <summary>
    /// Static, so all instances share one cursor and consecutive bursts cycle through the list.
    /// </summary>
    private static int _index = 0;

	// Use this for initialization
	void Start () {

        PlaySound();
	}

	
	// Update is called once per frame
	void Update () {
	
	}

    void PlaySound()
    {
        // Throws if gemSounds is empty; a shorter list on a later instance can leave _index out of
        // range.
        string sound = gemSounds[_index];
        Fabric.EventManager.Instance.PostEvent(sound);

        _index++;
        if (_index >= gemSounds.Count)
            _index = 0;
    }
}
