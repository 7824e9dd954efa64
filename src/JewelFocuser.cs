using UnityEngine;

public class JewelFocuser : MonoBehaviour {

    public UICenterOnChild childManager;

    private JewelDimmer _dimmer;

	// Use this for initialization
	void Start () {
        _dimmer = GetComponentInChildren<JewelDimmer>();
	}

    // Update is called once per frame
    void Update () {
    }

    private void OnClick()
    {
        // A lit jewel ignores clicks. Otherwise the parent object, not this one, is centered.
        if (!_dimmer.IsLit())
        {
            GameObject go = gameObject.transform.parent.gameObject;
            childManager.CenterTo(go.transform);
        }
    }
}
