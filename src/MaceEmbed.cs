/*
 * Makes a thrown mace ball stick to the arena walls. TriggerEmbed arms it only if the ball's
 * collider, treated as a sphere, lies inside the world boundary. While it is armed, any trigger
 * contact with a wall-tagged collider plays the hit sound, makes the rigidbody kinematic, shakes
 * the camera and disarms it.
 */
using UnityEngine;
using Fabric;

public class MaceEmbed : MonoBehaviour {

    public float impactAmount = 0.03f;
    public float impactShakeTime = 0.2f;

    WorldBoundary _boundary;
    /// <summary>
    /// Armed flag. It is set only by TriggerEmbed and cleared after the first wall hit, so one
    /// throw embeds at most once.
    /// </summary>
    bool _triggerOnHit;

    private void Awake()
    {
        _boundary = GameObject.FindGameObjectWithTag("worldBounds").GetComponent<WorldBoundary>();   
    }

	// Use this for initialization
	void Start () {
        _triggerOnHit = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void TriggerEmbed()
    {
        // The collider's half-width on x serves as the sphere radius for the bounds test.
        float embedRadius = gameObject.collider.bounds.extents.x;

        // A ball that is already outside the boundary is never armed, so it never embeds.
        if (_boundary.SphereInBounds (gameObject.transform.position, embedRadius)) {
            _triggerOnHit = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Enter, exit and stay all go through one check, so a wall already overlapping when the
        // mace is armed still counts.
        SetupCollision(other);
    }

    void OnTriggerExit(Collider other)
    {
        SetupCollision(other);
    }

    void OnTriggerStay(Collider other)
    {
        SetupCollision(other);
    }

    void SetupCollision(Collider other)
    {
        if (!_triggerOnHit)
            return;
        
        if (other.CompareTag("leftWall") || other.CompareTag("rightWall") || other.CompareTag("topWall") || other.CompareTag("bottomWall")) {
            EventManager.Instance.PostEvent("weapon/laser_mace_hit_wall", EventAction.PlaySound, gameObject);
            // Kinematic stops physics from moving the ball, which leaves it stuck where it
            // touched.
            gameObject.rigidbody.isKinematic = true;
            Camera.main.GetComponent<CameraShakeEffects>().ShakeCamera(impactAmount, impactShakeTime);
            // Disarming here stops OnTriggerStay, which fires every physics step, from repeating
            // the sound and shake.
            _triggerOnHit = false;
        }
    }
}
