/*
 * A distance-based bonus target for a 2D scene. The player's distance from this object, measured
 * on x and y only, is checked against three rings to award a percentage of the current score.
 * Show30Percent switches from the revive target to the bonus target, and that flag decides whether
 * HitBullseye or Hit30PercentBullseye can succeed and whether AddBonus grants the 30% tier.
 * Bonuses go to the object tagged "scoreKeeper" through its ScoreData component, and a pop-out
 * prefab is spawned at the player.
 */
using UnityEngine;

public class RevivalTarget : MonoBehaviour 
{
	public GameObject reviveSequencer;
	public GameObject bonusSequencer;
	public GameObject textPopOutPrefab;
	
	public GameObject reviveTarget;
	public GameObject bonusTarget;       
    
	
	public GameObject bonus10Prefab;
	public GameObject bonus20Prefab;
	public GameObject bonus30Prefab;
	
	/// <summary>
	/// Ring radii in world units, measured from this object's position. AddBonus tests them from
	/// the innermost ring outward, so they are meant to grow in this order.
	/// </summary>
	public float bullseyeRadius = 0.25f;
	public float midRadius = 1.0f;
	public float maxRadius = 1.5f;	
	
	/// <summary>
	/// Fractions of the current score granted per ring. For example, a score of 1000 in the mid
	/// ring adds 1000 * 0.2 = 200.
	/// </summary>
	public float bullseyeBonus = 0.3f;
	public float midRangeBonus = 0.2f;
	public float outerRangeBonus = 0.1f;
	
	/// <summary>
	/// Set only by Show30Percent and never cleared here, so once the bonus target is shown,
	/// HitBullseye returns false for the rest of this component's life.
	/// </summary>
	bool _enable30percent = false;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	/// <summary>
	/// Draws the three rings in the editor so the radii can be tuned visually: red for the
	/// bullseye, green for the mid ring and black for the outer ring.
	/// </summary>
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Vector3 position = gameObject.transform.position;
		Gizmos.DrawWireSphere(position,bullseyeRadius);
		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere(position,midRadius);
		Gizmos.color = Color.black;
		Gizmos.DrawWireSphere(position,maxRadius);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public bool HitBullseye(GameObject player)
	{
		if(_enable30percent)
			return false;
		// Converting to Vector2 drops z, so depth never affects the hit test. Squared lengths are
		// compared to avoid a square root.
		Vector2 playerLoc = player.transform.position;
		Vector2 thisLoc = gameObject.transform.position;
		if((playerLoc - thisLoc).sqrMagnitude <= (bullseyeRadius * bullseyeRadius))
		{
			return true;
		}
		return false;
	}
	
	public bool Hit30PercentBullseye(GameObject player)
	{
		if(_enable30percent)
		{
			Vector2 playerLoc = player.transform.position;
			Vector2 thisLoc = gameObject.transform.position;
			if((playerLoc - thisLoc).sqrMagnitude <= (bullseyeRadius * bullseyeRadius))
			{
				return true;
			}
		}
		return false;
	}
	
	public void ShowReviveSequence()
	{
		reviveSequencer.SetActive(true);
	}
	
	public void ShowBonusSequence()
	{
		bonusSequencer.SetActive(true);
	}
	
	public void Show30Percent()
	{
		reviveTarget.SetActive(false);
		bonusTarget.SetActive(true);
		_enable30percent = true;
	}
	
	public bool AddBonus(GameObject player)
	{
		Vector2 playerLoc = player.transform.position;
		Vector2 thisLoc = gameObject.transform.position;		
		Vector2 deltaLoc = playerLoc - thisLoc;
		float sqrMagnitude = deltaLoc.sqrMagnitude;
		//scorekeeper
		if(sqrMagnitude <= (bullseyeRadius * bullseyeRadius) && _enable30percent)
		{
			ScoreData sd = GameObject.FindGameObjectWithTag("scoreKeeper").GetComponent<ScoreData>();
            float score = sd.score * bullseyeBonus;
			// The cast truncates toward zero, so small scores can yield no bonus: a score of 7 in
			// the outer ring gives 0.7, which becomes 0.
			sd.AddBonusToScore((int)score);
			CreatePopOutBonus((Vector3)playerLoc,bonus30Prefab);			
			return true;
		}
		else if(sqrMagnitude <= (midRadius * midRadius))
		{
			ScoreData sd = GameObject.FindGameObjectWithTag("scoreKeeper").GetComponent<ScoreData>();
			float score = sd.score * midRangeBonus;
			sd.AddBonusToScore((int)score);
			CreatePopOutBonus((Vector3)playerLoc,bonus20Prefab);	
            return true;
		}
		else if(sqrMagnitude <= (maxRadius * maxRadius))
		{
			ScoreData sd = GameObject.FindGameObjectWithTag("scoreKeeper").GetComponent<ScoreData>();
			float score = sd.score * outerRangeBonus;
			sd.AddBonusToScore((int)score);
			CreatePopOutBonus((Vector3)playerLoc,bonus10Prefab);	
            return true;
		}
		// Outside maxRadius nothing is added and no pop-out is spawned.
		return false;
	}
	
	private void CreatePopOutBonus(Vector3 position, GameObject prefab)
	{
		// Vector3 is a struct, so lowering z here changes only this copy and leaves the player's
		// position untouched.
		position.z--;
		Instantiate(prefab,position,Quaternion.identity);	
	}
	
	
	private void CreatePopOut(Vector3 position,string message)
	{
		position.z--;
		var popOut = Instantiate(textPopOutPrefab,position,Quaternion.identity) as GameObject;
		tk2dTextMesh textMesh = popOut.GetComponent<tk2dTextMesh>();
		textMesh.text = message;
		textMesh.Commit();
	}
}
