/*
 * Pooled warning sign whose pivot is rotated to point along its direction.
 */
using UnityEngine;

public class SkewerWarningSign : MonoBehaviour {

    public GameObject rotationPivot;
    [HideInInspector]
    public Vector3 direction = Vector3.right;

	// Use this for initialization
	void Start () {
	    
	}

    void OnEnable()
    {
        SetupRotation();
    }

    void SetupRotation()
    {
        // For example, direction (0,1) gives 90 degrees, and (-1,0) gives 180.
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        Quaternion quat = Quaternion.AngleAxis(angle, Vector3.forward);
        rotationPivot.transform.localRotation = quat;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public static GameObject CreateWarningSign(Vector3 position, Vector3 direction)
    {
        GameObject go = ObjectPool.instance.GetObjectForType("SkewerWarningPF", false);
        go.transform.position = position;
        SkewerWarningSign sws = go.GetComponent<SkewerWarningSign>();
        sws.direction = direction;
        // Rotation is recomputed after direction is assigned, since OnEnable may have run with the
        // previous direction.
        sws.SetupRotation();
        
        return go;
    }
}
