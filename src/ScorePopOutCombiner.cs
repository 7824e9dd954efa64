/*
 * Merges score labels that appear close together into one stacked label. Each instance joins a
 * static list while enabled. In Start it finds other live labels within twice combineRadius,
 * measured in the x-y plane only, and destroys them. It then rewrites its own text as its value
 * followed by theirs, one per line.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScorePopOutCombiner : MonoBehaviour {
	static List<ScorePopOutCombiner> _combiners = new List<ScorePopOutCombiner>();
	
	public float combineRadius = 1;
	public int pointValue;
	List<int> values;
	Transform _trans;
	
	void OnDrawGizmos() {
		Gizmos.DrawWireSphere(transform.position, combineRadius);
	}
	
	void OnEnable() {
		_trans = transform;
		_combiners.Add(this);
	}
	
	void OnDisable() {
		_combiners.Remove(this);
	}
	
	// Use this for initialization
	void Start () {
		values = new List<int>();
		CombineScores();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void CombineScores() {
		// Squared so it can be compared against sqrMagnitude. With combineRadius 1 the threshold
		// is 4, so labels up to 2 units apart merge.
		var totRad = (combineRadius * 2) * (combineRadius * 2);
		var combiners = _combiners.FindAll( x => x.SquaredDistanceTo(_trans.position) <= totRad &&
		                                         x != this);
		// With no neighbours, the text set by whoever created the label is left as it is.
		if(combiners.Count == 0) {
			return;
		}
		
		foreach(var c in combiners) {
			values.Add(c.pointValue);
			// A label that had merged others carries their values on too.
			if(c.values != null) values.AddRange(c.values);
			Destroy(c.gameObject);
		}
		
		var valStr = pointValue.ToString();
		foreach(var val in values) {
			valStr += "\n" + val;
		}
		
		SetPointValue(valStr);
	}
	
	void SetPointValue(string value) {
		var parentMesh = gameObject.GetComponent<tk2dTextMesh>();
		parentMesh.text = value;
		
		var meshes = gameObject.GetComponentsInChildren<tk2dTextMesh>();
		foreach (var ttm in meshes)
		{
			ttm.text = value;
			ttm.Commit();
		}
		parentMesh.Commit();
	}
	
	float SquaredDistanceTo(Vector3 pos) {
		var objPos = _trans.position;
		objPos.z = 0;
		pos.z = 0;
		return (objPos - pos).sqrMagnitude;
    }
}
