/*
 * While enabled, listens for the ShowAchievementToast message and opens a UI_Toast screen that
 * shows the name it receives. Test sends a sample name through the same path.
 */
using UnityEngine;

public class AchievementToastListener : MonoBehaviour {

    public GameObject toastPrefab;
	// Use this for initialization
	void Start () {
	
	}

    void Test()
    {
        Messenger<string>.Invoke("ShowAchievementToast", "Dots. Moar Dots.");
    }

    void OnEnable()
    {
        Messenger<string>.AddListener("ShowAchievementToast", ShowAchievement);
    }

    void OnDisable()
    {
        Messenger<string>.RemoveListener("ShowAchievementToast", ShowAchievement);
    }

    void ShowAchievement(string name)
    {
        // A toast is added only when IsSignedin is false; otherwise the method returns before any
        // screen is created.
        if (SocialGamingManager.IsSignedin)
        {
            return;
        }

        GameObject toast = ScreenManager.instance.AddScreen("UI_Toast");        
        toast.GetComponent<AchievementToast>().SetAchievementName(name);
    }


	// Update is called once per frame
	void Update () {
	
	}
}
