/*
 * After each camera render, draws a ring of triangles with irisMaterial between an inner and outer
 * radius around irisCenter, leaving a round hole over the view. AnimateZoom has iTween tween the
 * inner radius and call UpdateIrisSize at each step, so the hole opens or closes over time.
 */
using UnityEngine;

public class IrisZoom : MonoBehaviour {
	
	public Material irisMaterial;
	
	public float irisSize = 5.0f;
	public float outerSize = 30.0f;
	public Vector3 irisCenter = Vector3.zero;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnPostRender()
    {
        // Apply a very basic shader..
        GL.PushMatrix();

        irisMaterial.SetPass(0);

        DrawIris(irisSize);
        
        GL.PopMatrix();
    }
	
	void DrawIris(float inner_radius)
    {
		float outer_radius = outerSize;
		
        GL.Begin(GL.TRIANGLE_STRIP);
		float z = -5.0f;
       	// i runs from 0 to 360 in steps of 4, giving 91 vertex pairs; the pair at 360 lands on the
       	// pair at 0, which closes the strip into a full ring.
       	for (int i = 0; i <= 360; i += 4)
        {
			float rad = i * Mathf.Deg2Rad;
            float dx = Mathf.Cos(rad);
            float dy = Mathf.Sin(rad);
			
            GL.Vertex3(dx * inner_radius + irisCenter.x, dy * inner_radius + irisCenter.y, z + irisCenter.z);
            GL.Vertex3(dx * outer_radius + irisCenter.x, dy * outer_radius + irisCenter.y, z + irisCenter.z);
        }
        GL.End();
    }
	
	public void AnimateZoom(float startSize, float endSize, float time, iTween.EaseType easing) {
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", startSize, 
			"to", endSize,
			"time", time,
			"easetype", easing,
			"onupdate", "UpdateIrisSize",
			"onupdatetarget", gameObject));
	}
	
	void UpdateIrisSize(float val) {
		irisSize = val;
	}
}
