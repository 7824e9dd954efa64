using UnityEngine;

/// <summary>
/// Creates a local pointonium based on the provided data to simulate a pointonium by a wave spawner that 
/// knows given positons. Doesn't do much on its own.
/// </summary>
public class PointoniumDataMarker : MonoBehaviour {

    public bool isLarge;
    public float timeToLive = 5f;
    public Vector3 initialVelocity = Vector3.zero;

    private Pointonium _jewel;

    void Start()
    {
        this._jewel = null;
    }
    
    void Update()
    {
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.black;
        Gizmos.DrawCube(transform.position, new Vector3(0.1f, 0.1f, 0.1f));
    }

    // physically spawn a local pointonium
    public void Spawn()
    {
        // Friction is zero here; the pointonium sits as a child of the marker until it is
        // released.
        GameObject p = Pointonium.CreatePointonium(isLarge, this.gameObject.transform.position, this.timeToLive, this.initialVelocity, Vector3.zero);
        p.transform.parent = gameObject.transform;
        this._jewel = p.GetComponent<Pointonium>();
        this._jewel.markerLink = this.gameObject;
    }

    // Detaches the pointonium, and sends it out to the world
    public void ReleasePointonium()
    {

        // It is released only if it is still active and still linked to this marker, so one that
        // has already gone or moved elsewhere is left alone.
        if (this._jewel != null && this._jewel.gameObject.activeSelf && this._jewel.markerLink == this.gameObject)
        {
            this._jewel.gameObject.transform.parent = null;
            
        }
        // The reference is cleared either way, so a second release does nothing.
        this._jewel = null;
    }
}
