/*
 * Pooled tracer line that fades out over its lifetime. GetMarkerTracer calls SafeStart, which
 * restarts the timed destruction, resets scale, rotation and alpha, and works out a per-frame
 * alpha step. Update subtracts that step every frame.
 */
using UnityEngine;

public class MarkerTracer : MonoBehaviour {

    tk2dSprite _sprite;
    float timeLeft;
    float alphaStep;

	// Use this for initialization
	void Start () {
        _sprite = GetComponent<tk2dSprite>();
	}

    void SafeStart ()
    {
        DestroyObjectAfterElapsedTime doaet = GetComponent<DestroyObjectAfterElapsedTime>();
        doaet.Start();

        timeLeft = doaet.timeToLive;

        gameObject.transform.localScale = Vector3.one;
        gameObject.transform.rotation = Quaternion.identity;
        // A reused tracer has faded out, so it starts opaque again.
        tk2dSprite sprite = GetComponent<tk2dSprite>();
        Color col = sprite.color;
        col.a = 1.0f;
        sprite.color = col;
        // The step uses this frame's deltaTime, so the fade is paced in frames. For example,
        // timeToLive 0.5 and deltaTime 0.02 give 0.04 per frame, which reaches zero after 25
        // frames.
        alphaStep = TimeManager.deltaTime / timeLeft;
        Camera.main.GetComponent<CameraWhiteFlash>().FlashWhite(0.1f);
    }
	
	// Update is called once per frame
	void Update () {
	    Color col = _sprite.color;
        col.a -= alphaStep;
        _sprite.color = col;
	}

    public static GameObject GetMarkerTracer()
    {
        GameObject markTracerObj = ObjectPool.instance.GetObjectForType("Marker_Tracer", false);
        markTracerObj.GetComponent<MarkerTracer>().SafeStart();

        return markTracerObj;
    }

}
