/*
 * Tints its UISprite with undimTint while the main menu's centered item is targetItem, and with
 * dimTint otherwise, driven by the OnMainMenuChanged message. The menu buttons read IsLit to
 * decide whether a click counts.
 */
using UnityEngine;


/// <summary>
/// used to dim a UISprite depending on what screen we are on.
/// </summary>
[RequireComponent(typeof(UISprite))]
public class JewelDimmer : MonoBehaviour
{
    public GameObject targetItem;
    public bool startDimmed;

    public Color dimTint;
    public Color undimTint;

    private UISprite _sprite;
    private bool _isLit;

    void Awake() {
        Messenger<GameObject>.AddListener("OnMainMenuChanged", OnItemChange);
    }

    void OnDestroy() {
        Messenger<GameObject>.RemoveListener("OnMainMenuChanged", OnItemChange);
    }

    /// <summary>
    /// Colors change only when the lit state actually flips, so repeated messages for the same item
    /// do nothing.
    /// </summary>
    void OnItemChange(GameObject newlyActiveObject) {
        if (newlyActiveObject == targetItem && !IsLit()) {
            Undim();
        }
        else if (newlyActiveObject != targetItem && IsLit()) {
            Dim();
        }
    }

    void Start() {

        _isLit = true;
        _sprite = GetComponent<UISprite>();

        if (startDimmed) {
            Dim();
        }
    }

	void Update() {
	}

    /// <summary>
    /// Dim and Undim use the sprite that Start fetches.
    /// </summary>
    public void Dim() {
        _isLit = false;
        _sprite.color = dimTint;
    }

    public void Undim() {
        _isLit = true;
        _sprite.color = undimTint;
    }

    public bool IsLit() {
        return _isLit;
    }
}
