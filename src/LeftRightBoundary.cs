/*
 * Keeps this object horizontally inside the WorldBoundary on the worldBounds-tagged object. It
 * clamps x in LateUpdate, after other scripts have moved the object this frame. Each inset pulls
 * its edge inward, and the gizmo draws both clamped edges in blue.
 */
using UnityEngine;

public class LeftRightBoundary : MonoBehaviour {

    public float leftBoundaryInset = 0.0f;
    public float rightBoundaryInset = 0.0f;
    private WorldBoundary _boundary;

	void Start () {
        GameObject worldBounds = GameObject.FindGameObjectWithTag("worldBounds");
        // This assumes a worldBounds-tagged object with a WorldBoundary exists, because LateUpdate
        // reads _boundary with no check.
        _boundary = worldBounds.GetComponent<WorldBoundary>();
	}

    // Debugging

    void OnDrawGizmos()
    {
        // draw the boundary lines

        Gizmos.color = Color.blue;

        WorldBoundary bounds = GameObject.FindGameObjectWithTag("worldBounds").GetComponent<WorldBoundary>();

        Vector3 p0 = new Vector3(bounds.Left + leftBoundaryInset, bounds.Top, 0.0f);
        Vector3 p1 = new Vector3(bounds.Left + leftBoundaryInset, bounds.Bottom, 0.0f);
        Gizmos.DrawLine(p0, p1);

        Vector3 p2 = new Vector3(bounds.Right - rightBoundaryInset, bounds.Top, 0.0f);
        Vector3 p3 = new Vector3(bounds.Right - rightBoundaryInset, bounds.Bottom, 0.0f);
        Gizmos.DrawLine(p2, p3);
    }

    // Update is called once per frame
    void LateUpdate()
    {
        Vector3 pos = gameObject.transform.position;

        // Example: with Left 0, Right 11.4 and both insets 1, x is clamped to [1, 10.4]. The y and
        // z values are left as they are.
        if (pos.x < _boundary.Left + leftBoundaryInset)
        {
            pos.x = _boundary.Left + leftBoundaryInset;
        }

        if (pos.x > _boundary.Right - rightBoundaryInset)
        {
            pos.x = _boundary.Right - rightBoundaryInset;
        }

        gameObject.transform.position = pos;
    }
}
