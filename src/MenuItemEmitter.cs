using UnityEngine;

/// <summary>
/// This class polls the CircleCenterOnChild and informs any
/// objects interested in the main menu what item is currently the one
/// that the user is playing in.
/// </summary>
public class MenuItemEmitter : MonoBehaviour {

    public UICenterOnChildCircle childManager;

    private GameObject lastObject;

	// Use this for initialization
	void Start() {
        lastObject = null;
	}

    // Update is called once per frame
    void Update() {

        // lastObject starts null, so a centered item is announced on the first frame.
        if (childManager.centeredObject != lastObject) {
            Messenger<GameObject>.Invoke("OnMainMenuChanged", childManager.centeredObject);
        }

        lastObject = childManager.centeredObject;

    }

    void OnEnable() {
        // Re-announces the current item on request, even without a change. Active only while
        // enabled.
        Messenger.AddListener("ReemittChangeItem", ReEmittChangeItem);
    }

    void OnDisable() {
        Messenger.RemoveListener("ReemittChangeItem", ReEmittChangeItem);
    }

    void ReEmittChangeItem() {
        Messenger<GameObject>.Invoke("OnMainMenuChanged", childManager.centeredObject);
    }
}
