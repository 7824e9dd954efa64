/*
 * Flies from startPos to endPos over one second with a sine-out tween and plays its own animation
 * when it arrives. About 1.58 seconds in, it hands its star to the monitor's LightUpStarHelper and
 * destroys itself.
 */
using UnityEngine;

public class WallStar : MonoBehaviour {

    [HideInInspector]
    public Vector3 startPos;
    [HideInInspector]
    public Vector3 endPos;

    [HideInInspector]
    public GameObject starObject;

    [HideInInspector]
    public StarMonitor monitor;

    [HideInInspector]
    public int starsLit;

    private float timeLeft;

	// Use this for initialization
	void Start () {
        Transform ourTransform = transform;
        ourTransform.position = startPos;
        Go.to(ourTransform, 1f, new GoTweenConfig().position(endPos).setEaseType(GoEaseType.SineOut));
        Invoke("PlayAnim", 1f);
        // Counted down with TimeManager time, while the animation delay uses Invoke's Unity
        // timing.
        timeLeft = 1.58f;
    }

    void PlayAnim()
    {
        gameObject.animation.Play();
    }

    void LightUpStar()
    {
        monitor.LightUpStarHelper(starObject, starsLit);
        Destroy(gameObject);
        
    }
	
	// Update is called once per frame
	void Update () {
	    timeLeft -= TimeManager.deltaTime;
	    if (timeLeft < 0)
	    {
	        LightUpStar();
	    }
	}
}
