/*
 * Defines the playable rectangle from an orthographic camera size, a 16:9 aspect and a map size
 * counted in screens. Origin is its top-left corner, and y decreases downward. Other scripts
 * clamp, test and place positions with Left, Right, Top and Bottom, and the gizmo outlines the
 * area in red.
 */
using UnityEngine;

public class WorldBoundary : MonoBehaviour {

    public float orthoSize = 3.2f;
    public int mapWidth = 1;
    public int mapHeight = 1;
    public Vector3 origin = new Vector3(0, 0, 0);
    public float topLetterBoxCutOff = 20.0f;

    public float WorldWidth
    {
        // Example: orthoSize 3.2 with mapWidth 1 gives 3.2 * 2 * 16 / 9 ≈ 11.38 units.
        get { return orthoSize * 2.0f * 16.0f / 9.0f * mapWidth; }
    }

    public float WorldHeight
    {
        // The screen height times mapHeight, minus the letterbox cut-off. For example, orthoSize
        // 3.2, mapHeight 2 and cut-off 1 give 12.8 - 1 = 11.8.
        get { return orthoSize * 2.0f * mapHeight - topLetterBoxCutOff; }
    }

    public Vector3 Origin
    {
        get { return origin; }
    }

    public float Left
    {
        get { return origin.x; }
    }

    public float Right
    {
        get { return origin.x + WorldWidth; }
    }

    public float Top
    {
        // Top sits the cut-off below origin, and Bottom sits a further WorldHeight below Top.
        get { return origin.y - topLetterBoxCutOff; }
    }

    public float Bottom
    {
        get { return origin.y - WorldHeight - topLetterBoxCutOff; }
    }
	
    void OnDrawGizmos()
    {
        float ortho = orthoSize * 2.0f;
        float width = ortho * 16.0f / 9.0f * mapWidth;
        ortho *= mapHeight;
        Vector3 center = origin + new Vector3(width, -topLetterBoxCutOff - ortho, 0) * 0.5f;

        Color oldColor = Gizmos.color;
        Gizmos.color = Color.red;
        Gizmos.matrix = gameObject.transform.localToWorldMatrix;
        // The box is drawn through this transform's matrix, while the bound properties use origin
        // alone.
        Gizmos.DrawWireCube(center, new Vector3(width, ortho - topLetterBoxCutOff, 1));
        Gizmos.color = oldColor;
    }

    public Vector3 GetRandomPositionInBoundary()
    {
        Vector3 pos = Vector3.zero;
        pos.x = UnityEngine.Random.Range(this.Left, this.Right);
        pos.y = UnityEngine.Random.Range(this.Bottom, this.Top);
        pos.z = 0.0f;
        return pos;
    }

    /// <summary>
    /// Points on an edge count as inside. SphereInBounds does the same with each edge moved inward
    /// by radius.
    /// </summary>
    public bool PointInBounds(Vector3 pos)
    {
        if (pos.x < this.Left)
        {
            return false;
        }

        if (pos.x > this.Right)
        {
            return false;
        }

        if (pos.y > this.Top)
        {
            return false;
        }

        if (pos.y < this.Bottom)
        {
            return false;
        }

        return true;
    }

    public bool SphereInBounds(Vector3 pos, float radius)
    {
        if (pos.x - radius < this.Left)
        {
            return false;
        }

        if (pos.x + radius > this.Right)
        {
            return false;
        }

        if (pos.y + radius > this.Top)
        {
            return false;
        }

        if (pos.y - radius < this.Bottom)
        {
            return false;
        }

        return true;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
