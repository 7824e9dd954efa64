using UnityEngine;

[RequireComponent(typeof(tk2dSprite))]
public class Fade2DSprite : MonoBehaviour {

    public float fadeTime = 1.0f;
    public float delay = 0.5f;

    private float timeLeft = 0.0f;
    private float delayLeft = 0.0f;

    private tk2dSprite _sprite;
    private Color _origColor;

	// Use this for initialization
	void Start () {
        delayLeft = delay;
        timeLeft = fadeTime;
        _sprite = GetComponent<tk2dSprite>();
        _origColor = _sprite.color;
	}

    void OnDisable()
    {
    }

    void OnEnable()
    {
        delayLeft = delay;
        timeLeft = fadeTime;

        // On first enable Start has not run yet, so there is no sprite or original color to
        // restore.
        if(_sprite)
            _sprite.color = _origColor;
    }
	
	// Update is called once per frame
	void Update () {
        // The delay runs out before the fade clock starts, and both restart from OnEnable so a
        // re-enabled sprite fades again.
        if (delayLeft > 0.0f)
        {
            delayLeft -= TimeManager.deltaTime;
            return;
        }

        timeLeft -= TimeManager.deltaTime;

        // Progress passes 1 once timeLeft goes negative; Lerp clamps it, so the alpha stops at zero.
        // A fadeTime of zero divides by zero.
        float progress = 1 - timeLeft / fadeTime;
        float alpha = Mathf.Lerp(_origColor.a, 0, progress);

        var c = _sprite.color;
        c.a = alpha;
        _sprite.color = c;
		
	}
}
