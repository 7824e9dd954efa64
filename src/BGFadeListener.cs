/*
 * Fades a game object and its tk2d sprites in and out by tweening the CurrentColor property. The
 * property's setter copies only the alpha onto each sprite and leaves the sprite's own RGB alone.
 * FadeOut tweens alpha to 0 over half a second and deactivates the object when that tween
 * completes. FadeIn reactivates the object and tweens alpha back to 1. The _visible flag makes a
 * repeated call in the same direction a no-op, and FadeIn cancels a pending fade-out so its
 * completion callback cannot hide the object again.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Prime31;

public class BGFadeListener : MonoBehaviour {
    /// <summary>
    /// Both tweens find this property through the string "CurrentColor", so renaming it breaks both
    /// fades.
    /// </summary>
    public Color CurrentColor {
        get
        {
            return currentColor;
        }
        set
        {
            currentColor = value;
            ChangeChildrenColors();
        }
    }

    private Color currentColor = Color.white;

    private bool _visible = true;

    private GoTween _fadeOutTween;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void FadeIn() {
        if (_visible) {
            return;
        }

        _visible = true;
        // A fade-out still running would hide the object when it finishes.
        Go.removeTween(_fadeOutTween);
        gameObject.SetActive(true);

        ColorTweenProperty colTween = new ColorTweenProperty("CurrentColor", new Color(1,1,1,1), false);
        GoTweenConfig config = new GoTweenConfig();
        config.addTweenProperty(colTween);
        GoTween tween = new GoTween(this, 0.5f, config);
        Go.addTween(tween);
    }

    public void FadeOut() {
        if (!_visible) {
            return;
        }

        _visible = false;

        ColorTweenProperty colTween = new ColorTweenProperty("CurrentColor", new Color(1,1,1,0), false);
        GoTweenConfig config = new GoTweenConfig();
        config.addTweenProperty(colTween);
        _fadeOutTween = new GoTween(this, 0.5f, config, FinishedFadeOut);
        Go.addTween(_fadeOutTween);
    }

    private void FinishedFadeOut(AbstractGoTween tween) {
        gameObject.SetActive(false);
    }


    private void ChangeChildrenColors() {
        tk2dSprite myspr = gameObject.GetComponent<tk2dSprite>();
        if (myspr != null) {
            myspr.color = SetColorHelper(myspr.color);
        }

        tk2dSprite[] sprites = gameObject.GetComponentsInChildren<tk2dSprite>();
        foreach (tk2dSprite spr in sprites) {
            spr.color = SetColorHelper(spr.color);
        }
    }

    private Color SetColorHelper(Color origColor) {
        origColor.a = currentColor.a;
        return origColor;
    }
}
