using UnityEngine;

public class MainMenuUIFix : MonoBehaviour {
    public GameObject lvlSelectToggler;
    public GameObject button;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Hides the button and runs the toggler's enable logic directly, without re-enabling the
    /// object.
    /// </summary>
    void TransitionIn() {
        button.SetActive(false);
        GameObjectToggler toggler = lvlSelectToggler.GetComponent<GameObjectToggler>();
        toggler.OnEnable();
    }
}
