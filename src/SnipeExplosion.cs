/*
 * Explosion that grows from zero to targetSize over 1.5 seconds with expo-out easing and spins at
 * spinSpeed degrees per second. It stays registered with the collision resolver until timeToLive
 * expires, then unregisters and destroys itself.
 */
using UnityEngine;

public class SnipeExplosion : MonoBehaviour {

    public float spinSpeed;
    public float timeToLive;

    float angle;

    CollisionResolver collisionManager;
    public float targetSize = 1.0f;

	// Use this for initialization
	void Start () {
        gameObject.transform.localScale = Vector3.zero;
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(targetSize, targetSize, targetSize), "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo));
       
        collisionManager = CollisionResolver.Instance;
        collisionManager.AddExplosion(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
        angle += spinSpeed * TimeManager.deltaTime;
        gameObject.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);

        timeToLive -= TimeManager.deltaTime;
        if( timeToLive <= 0)
        {
            timeToLive = 0;
            // It is unregistered before Destroy, so the resolver no longer holds it once it is
            // gone.
            collisionManager.RemoveExplosion(gameObject);
            Destroy(gameObject);
        }
	}
}
