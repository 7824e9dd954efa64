using UnityEngine;

public class MaceShock : MonoBehaviour {

    public float shockTime;

	// Use this for initialization
	void Start () {
        // Shrinks over shockTime and destroys itself when done; MaceWeapon sets shockTime after
        // Instantiate, so Start reads the assigned value, not the prefab default.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 0.1f), "easetype", iTween.EaseType.easeInExpo, 
                                    "time", shockTime, "oncomplete", "FinishedShock", "oncompletetarget", gameObject));
	}

    void FinishedShock()
    {
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
