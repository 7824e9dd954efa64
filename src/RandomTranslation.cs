/*
 * When enabled, offsets the local position by a random amount on each selected axis, drawn from
 * that axis's range with x as the minimum and y as the maximum. Unselected axes add nothing. The
 * gizmo draws the x-y range as a magenta rectangle in local space.
 */
using UnityEngine;

public class RandomTranslation : MonoBehaviour
{
    public bool randomX;
    public Vector2 xRange;
    public bool randomY;
    public Vector2 yRange;
    public bool randomZ;
    public Vector2 zRange;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.magenta;
        Gizmos.matrix = transform.localToWorldMatrix;

        Vector3 p0 = Vector3.zero;
        p0.x = xRange.x;
        p0.y = yRange.x;

        Vector3 p1 = Vector3.zero;
        p1.x = xRange.x;
        p1.y = yRange.y;

        Vector3 p2 = Vector3.zero;
        p2.x = xRange.y;
        p2.y = yRange.y;

        Vector3 p3 = Vector3.zero;
        p3.x = xRange.y;
        p3.y = yRange.x;

        Gizmos.DrawLine(p0, p1);
        Gizmos.DrawLine(p1, p2);
        Gizmos.DrawLine(p2, p3);
        Gizmos.DrawLine(p3, p0);
    }
    
    void OnEnable()
    {
        Vector3 newPos = Vector3.zero;

        if (randomX == true)
        {
            newPos.x = Random.Range(xRange.x, xRange.y);
        }

        if (randomY == true)
        {
            newPos.y = Random.Range(yRange.x, yRange.y);
        }

        if (randomZ == true)
        {
            newPos.z = Random.Range(zRange.x, zRange.y);
        }

        // The offset is added to the current position, so each re-enable moves the object further
        // from where it started.
        transform.localPosition += newPos;
    }

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
