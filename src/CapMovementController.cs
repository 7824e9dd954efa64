/*
 * Keeps a sphere-collided object inside the tagged world boundary each LateUpdate by pushing it
 * back in and reflecting its planar direction on any edge it crosses. Start finds the boundary,
 * sets the direction, and decides whether clamping begins at once or waits until the object first
 * lies wholly inside the arena. Each edge hit is reported through the optional collision helper,
 * at the point where the object meets that edge. GetCollider chooses between the object's own
 * sphere collider and a child's, and every size test uses that choice.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss/Boundary Collider (Cap Movement Controller)")]
public class CapMovementController : MonoBehaviour
{
    private WorldBoundary boundary;
    public CapMovementCollisionHelper collisionHelper;
    public Vector3 direction = Vector3.right;
    public bool initToRandomDirection = true;

    public bool useChildCollider;
    public SphereCollider childSphereCollider;
    public bool allowEntranceFromOffScreen;
    /// <summary>
    /// Stays false while an object allowed to enter from off screen is still outside. LateUpdate
    /// sets it once IsInsideArena holds, and no code here sets it back to false.
    /// </summary>
    private bool capMovementToArena = false;

    // Use this for initialization
    void Start()
    {
        boundary = GameObject.FindGameObjectWithTag("worldBounds").GetComponent<WorldBoundary>();

        if (initToRandomDirection)
        {
            // The random unit vector is flattened to z = 0 and then renormalized, so a nearly
            // pure-z pick leaves only a very short planar heading.
            direction = Random.onUnitSphere;
            direction.z = 0;
        }
        direction.Normalize();

        if (allowEntranceFromOffScreen)
        {
            capMovementToArena = IsInsideArena();
        }
        else
        {
            capMovementToArena = true;
        }
    }

    void LateUpdate()
    {
        if (capMovementToArena)
        {
            CapMovement();
        }
        else
        {
            capMovementToArena = IsInsideArena();
        }
    }

    public void CapMovement()
    {
        SphereCollider col = GetCollider();

        // The collider's center offset is added to the position, and its bounds half-width is used
        // as the radius, so scaling the object widens the margin.
        Vector3 pos = gameObject.transform.position + col.center;
        Vector3 bounceMove = Vector3.one;
        float rad = col.bounds.extents.x;
        bool collide = false;

        // With Left = -10, rad = 1 and pos.x = -9.5, the test is -10.5 < -10, so pos.x becomes -9
        // and x flips. bounceMove is assigned rather than multiplied, so hitting both side walls
        // still flips x only once.
        if (pos.x - rad < boundary.Left)
        {
            collide = true;
            bounceMove.x = -1;
            pos.x = boundary.Left + rad;

            OnCollision(boundary.Left, pos.y);
        }

        if (pos.x + rad > boundary.Right)
        {
            collide = true;
            bounceMove.x = -1;
            pos.x = boundary.Right - rad;

            OnCollision(boundary.Right, pos.y);
        }

        if (pos.y + rad > boundary.Top)
        {
            collide = true;
            bounceMove.y = -1;
            pos.y = boundary.Top - rad;
            
            OnCollision(pos.x, boundary.Top);
        }

        if (pos.y - rad < boundary.Bottom)
        {
            collide = true;
            bounceMove.y = -1;
            pos.y = boundary.Bottom + rad;

            OnCollision(pos.x, boundary.Bottom);
        }

        if (collide)
        {
            direction.x *= bounceMove.x;
            direction.y *= bounceMove.y;
            direction.z = 0.0f;
            direction.Normalize();

            // A zero-length direction is replaced by a random planar one, so the object does not
            // stay still against the wall.
            if (direction.sqrMagnitude <= float.Epsilon)
            {
                direction = Random.onUnitSphere;
                direction.z = 0.0f;
                direction.Normalize();
            }
            
            // The center offset is removed again so the transform sits where the clamped collider
            // center belongs. The position is written only when an edge was hit.
            gameObject.transform.position = pos - col.center;
        }
    }

    /// <summary>
    /// Applies the same reflection CapMovement uses, with a -1 component flipping that axis and a 1
    /// keeping it. It has no zero-length fallback.
    /// </summary>
    public void BounceDirection(Vector3 bounceMove)
    {
        direction.x *= bounceMove.x;
        direction.y *= bounceMove.y;
        direction.z = 0.0f;
        direction.Normalize();
    }

    /// <summary>
    /// The comparisons are strict, so touching an edge counts as outside. Unlike CapMovement, this
    /// test ignores the collider's center offset.
    /// </summary>
    private bool IsInsideArena()
    {
        Vector3 pos = gameObject.transform.position;
        float rad = GetCollider().bounds.extents.x;
            
        if (pos.x - rad > boundary.Left && 
            pos.x + rad < boundary.Right && 
            pos.y + rad < boundary.Top && 
            pos.y - rad > boundary.Bottom)
        {
            return true;
        }

        return false;
    }
        
    /// <summary>
    /// z defaults to 0 because the callers pass only x and y. Without a helper, edge hits go
    /// unreported.
    /// </summary>
    private void OnCollision(float x, float y, float z = 0)
    {
        if (collisionHelper != null)
        {
            collisionHelper.OnWallCollision(x, y, z);
        }
    }

    private SphereCollider GetCollider()
    {
        if (useChildCollider)
        {
            return childSphereCollider;
        }
        else
        {
            return gameObject.GetComponent<SphereCollider>();
        }
    }
}
