/*
 * Calls SocialGamingManager.ShowLeaderboards when the object is clicked.
 */
using UnityEngine;

public class RecordsShowLeaderboardButton : MonoBehaviour {
    
    void OnClick() {
        SocialGamingManager.ShowLeaderboards();
    }
}
