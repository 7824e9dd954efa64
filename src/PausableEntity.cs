/*
 * Pause and Resume hooks that PauseManager calls on registered entities. Every body here is empty.
 */
using UnityEngine;

public class PausableEntity : MonoBehaviour
{
	void Start ()
	{
	}
	
	void Update ()
	{
	    
	}

    public void Pause()
    {
    }

    public void Resume()
    {
    }
}
