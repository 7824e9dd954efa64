/*
 * Shows a numbered news bubble when the unreadNewsLoaded message reports unread items, and hides
 * it when the count is cleared. When goToBlogOnClick is set, a click marks the RSSLoader's entries
 * read and hides this bubble. It then tells the other counters to clear through ClearNewsCount,
 * logs the click and opens blogURL.
 */
using UnityEngine;

/// <summary>
/// Attached to Classic/CR buttons inside main UI to check for news
/// and display it if necessary.
/// </summary>

public class NewsCounter : MonoBehaviour {

    public GameObject newsBubble;
    public bool goToBlogOnClick;
    public string blogURL = "http://www.telnetor.com";

    private RSSLoader _loader;

	// Use this for initialization
	void Start () {
        _loader = gameObject.GetComponent<RSSLoader>();
	}

    // Update is called once per frame
    void Update () {
    }

    void OnEnable() {
        Messenger<int>.AddListener("unreadNewsLoaded", OnNewsLoaded);
        Messenger.AddListener("ClearNewsCount", OnClearNewsCount);
    }

    void OnDisable() {
        Messenger<int>.RemoveListener("unreadNewsLoaded", OnNewsLoaded);
        Messenger.RemoveListener("ClearNewsCount", OnClearNewsCount);
    }

    /// <summary>
    /// A zero count leaves the bubble as it was, so this method alone never hides it.
    /// </summary>
    void OnNewsLoaded(int unreadCount) {
        if (unreadCount > 0) {
            newsBubble.SetActive(true);
            SetLabelNumber(unreadCount);
            newsBubble.BroadcastMessage("TransitionIn",SendMessageOptions.RequireReceiver);
        }
    }

    void SetLabelNumber(int unreadCount) {
        // Does nothing while the bubble is inactive. A count of zero writes 0 and then hides the
        // bubble.
        if (newsBubble.activeInHierarchy) {
            UILabel lab = newsBubble.GetComponentInChildren<UILabel>();
            lab.text = unreadCount.ToString();
            
            if (unreadCount == 0) {
                newsBubble.SetActive(false);
            }
        }
    }

    void OnClearNewsCount() {
        SetLabelNumber(0);
    }

    void OnClick() {
        if (goToBlogOnClick) {

            _loader.CommitEntriesAsRead();
            SetLabelNumber(0);
            
            Messenger.Invoke("ClearNewsCount");
            SocialGamingManager.logEvent("clicked_news", false);
            
            Application.OpenURL(blogURL);
        }
    }
}
