/*
 * Shows its object with TransitionIn when the main menu centers on targetItem, unless dlcLocked is
 * set. When another item is centered, it plays TransitionOut and deactivates the object 0.25
 * seconds later.
 */
using UnityEngine;

/// <summary>
/// inspects messages sent from a component that emits the main menu item
/// that is currently in focus.
/// </summary>
public class MenuItemListener : MonoBehaviour
{
    public GameObject targetItem;
    public bool dlcLocked;

    /// <summary>
    /// Subscribing in Awake rather than OnEnable keeps the handler registered while the object is
    /// inactive, which is what lets it reactivate itself.
    /// </summary>
    void Awake() {
        SetupEvents();
    }

    void OnDestroy() {
        RemoveEvents();
    }

    public void SetupEvents() {
        Messenger<GameObject>.AddListener("OnMainMenuChanged", OnItemChange);
    }

    public void RemoveEvents() {
        Messenger<GameObject>.RemoveListener("OnMainMenuChanged", OnItemChange);
    }

    void OnItemChange(GameObject newlyActiveObject) {
        if (newlyActiveObject == targetItem && !this.gameObject.activeInHierarchy && !dlcLocked) {
            this.gameObject.SetActive(true);
            this.gameObject.BroadcastMessage("TransitionIn",SendMessageOptions.RequireReceiver);
        }
        else if (newlyActiveObject != targetItem && this.gameObject.activeInHierarchy) {
            this.gameObject.BroadcastMessage("TransitionOut",SendMessageOptions.RequireReceiver);
            Invoke("DisableFromScroll", 0.25f);
        }
    }

    void DisableFromScroll() {
        this.gameObject.SetActive(false);
    }
}
