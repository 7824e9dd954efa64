/*
 * Builds a flat ring mesh: a hole of the given inner radius around irisCenter, bounded by
 * outerSize. OnEnable builds it at startingIrisSize. In play mode, Start runs an iTween value
 * animation that feeds UpdateIrisSize down to irisSize. Update rebuilds the mesh from irisSize
 * every frame, in edit mode as well.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[ExecuteInEditMode]
public class IrisMesh : MonoBehaviour {

    private MeshRenderer _renderer;
    private MeshFilter _filter;
    public float irisSize = 5.0f;
    public float outerSize = 30.0f;
    public Vector3 irisCenter = Vector3.zero;
	public float startingIrisSize = 10; //this is the actual starting iris size the browser has
	public float shrinkTime = 1.0f; //time it shrinks from starting iris size to iris size
	public iTween.EaseType easing;
	
	// Use this for initialization
	void OnEnable () {
		Setup();
		BuildMesh(startingIrisSize);
    }

    void Setup()
    {
        _filter = this.gameObject.GetComponent<MeshFilter>();
        _renderer = this.gameObject.GetComponent<MeshRenderer>();
        _filter.mesh.MarkDynamic();
    }

	void Start () {		
		if(_filter == null)
		{
			Setup();
		}
		
		if(Application.isPlaying)
		{
			BuildMesh(startingIrisSize);
			// Ignoring time scale lets the shrink run even while the game's time scale is paused.
			AnimateZoom(startingIrisSize, irisSize, shrinkTime, easing);
		}
	}

    void Update()
    {
        BuildMesh(irisSize);
    }

    void BuildMesh(float inner_radius)
    {
        float radius = outerSize;
        float angle = 0;

        List<Vector3> verts = new List<Vector3>();
        float z = this.gameObject.transform.position.z;
        // Stepping 0 to 360 by 4 gives 91 angles and 182 vertices, as inner/outer pairs. The 360
        // pair repeats 0 to close the ring.
        for (int i = 0; i <= 360; i += 4)
        {
            angle = i * Mathf.Deg2Rad;
            float cos = Mathf.Cos(angle);
            float sin = Mathf.Sin(angle);
            var v = new Vector3(cos * inner_radius + irisCenter.x, sin * inner_radius + irisCenter.y, z + irisCenter.z);
            var v2 = new Vector3(cos * radius + irisCenter.x, sin * radius + irisCenter.y, z + irisCenter.z);
            verts.Add(v);
            verts.Add(v2);
        }

        var tris = new List<int>();

        int lastVert = verts.Count - 2;
        for (int i = 0; i < lastVert; i += 1)
        {
            // Even i is an inner vertex and odd i is an outer one. Reversing the odd triangles
            // keeps the winding consistent: i=0 gives 0,1,2 and i=1 gives 3,2,1.
            if (i % 2 == 0)
            {
                tris.Add(i + 0);
                tris.Add(i + 1);
                tris.Add(i + 2);
            }
            else
            {
                tris.Add(i + 2);
                tris.Add(i + 1);
                tris.Add(i + 0);
            }
        }

        var mesh = _filter.mesh;
        // Clearing first stops the new vertex array from being checked against the old triangle
        // indices.
        mesh.Clear();
        mesh.vertices = verts.ToArray();
        mesh.triangles = tris.ToArray();
        
    }
	
	public void AnimateZoom(float startSize, float endSize, float time, iTween.EaseType easing)
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", startSize, "to", endSize, "time", time, "easetype", easing, "onupdate", "UpdateIrisSize", "onupdatetarget", gameObject, "ignoretimescale", true));
	}

	void UpdateIrisSize(float val)
	{
		irisSize = val;
	}
}
