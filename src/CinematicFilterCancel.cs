using UnityEngine;

public class CinematicFilterCancel : MonoBehaviour {

	// Use this for initialization
	void Start () {
        CinematicFilter.SetCinematicFilter(false);
        // Only the Start call matters, so the component turns itself off to skip later per-frame
        // work.
        this.enabled = false;
    }
}
