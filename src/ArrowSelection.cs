/*
 * Slides this object sideways so it sits under the regular, topdown or custom button, starting
 * from the saved positionPreference.
 */
using UnityEngine;

public class ArrowSelection : MonoBehaviour {

    public GameObject regularButton;
    public GameObject topDownButton;
    public GameObject customButton;

	// Use this for initialization
	void Start () {
        // Uses regular when no preference has been saved.
        string position = PlayerPrefs.GetString("positionPreference", "regular");
        MoveTo(position);
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    /// <summary>
    /// Tweens only the local x, over 0.5 seconds, to the chosen button's local x. Any other string
    /// leaves the object where it is.
    /// </summary>
    public void MoveTo(string position)
    {
        if (position == "regular")
        {
            iTween.MoveTo(gameObject, iTween.Hash("x", regularButton.transform.localPosition.x, "islocal", true, "time", 0.5f));
        }
        else if (position == "topdown")
        {
            iTween.MoveTo(gameObject, iTween.Hash("x", topDownButton.transform.localPosition.x, "islocal", true, "time", 0.5f));
        }
        else if (position == "custom")
        {
            iTween.MoveTo(gameObject, iTween.Hash("x", customButton.transform.localPosition.x, "islocal", true, "time", 0.5f));
        }
    }
}
