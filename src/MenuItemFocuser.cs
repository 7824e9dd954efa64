using UnityEngine;

/// <summary>
/// Class that can be applied to UI elements to manipulate the object's position
/// </summary>
public class MenuItemFocuser : MonoBehaviour
{
    public UICenterOnChildCircle childManager;
    public GameObject targetItem;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnClick() {
        // Clicking the already centered item does nothing. Otherwise the circle recenters on
        // targetItem.
        if (childManager.centeredObject != targetItem) {
            childManager.CenterTo(targetItem.transform);
        }
    }
}
