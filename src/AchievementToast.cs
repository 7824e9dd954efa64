/*
 * Puts an achievement name on both the main and shadow labels of a toast. The toast closes itself
 * through its GameScreen once timeTilDismiss seconds have passed after Start.
 */
using UnityEngine;

public class AchievementToast : MonoBehaviour {

    public UILabel achievementName;
    public UILabel shadowLabel;
    public float timeTilDismiss = 2f;
	// Use this for initialization
	void Awake () {
	}

    void Start()
    {
        // Invoke finds Dismiss by its name, so renaming that method would leave the toast open.
        Invoke("Dismiss", timeTilDismiss);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void Dismiss()
    {
        GameScreen screen = gameObject.GetComponent<GameScreen>();
        screen.ExitScreen();
    }

    public void SetAchievementName(string name)
    {
        achievementName.text = name;
        shadowLabel.text = name;
    }
}
