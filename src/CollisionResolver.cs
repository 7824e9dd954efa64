/*
 * Tracks the live enemy dots, explosions, catapult colliders and reticles in a scene and decides
 * which dots die or get flung. Other components register through the Add/Remove methods and reach
 * the object through Instance. Each frame Update tests every registered dot against explosions and
 * catapult colliders, while callers query reticle overlaps or fire raycasts through the public
 * kill helpers. Every kill passes through _KillEnemy and then RemoveObjectFromGame.
 */
using UnityEngine;
using System.Collections.Generic;
using Fabric;

/*
 * Resolve collisions between reticle and objects
 * 
 */
public class CollisionResolver : MonoBehaviour 
{
    public GameObject jewelPrefab;
    public GameObject deathPrefab;
    public GameObject playerObject;

	/// <summary>
	/// Assigned in Awake and cleared in OnDestroy; if several instances exist, Instance points at
	/// whichever woke last.
	/// </summary>
	private static CollisionResolver _instance = null;
	private List<EnemyDotAI> enemies;

	private List<GameObject> explosions;
	private List<SphereCollider> colliders; // colliders from environment 	
	private PlayerControl player;
	private List<GameObject> reticles;
	private List<SphereCollider> reticleColliders;	// list of sphere colliders per reticle, derived from reticles list
    private List<SphereCollider> catapultColliders;	// list of sphere colliders for catapult elements

    public bool disableDotPoints = false;
    public bool disableDotValueIncrease = false;

	public static CollisionResolver Instance {
		get {
			return _instance;	
		}
	}
		
	public GameObject[] allEnemies {
		get {
			GameObject[] ret = new GameObject[enemies.Count];
			for (int i = 0; i < enemies.Count; i++) {
				ret[i] = enemies[i].gameObject;	
			}
			return ret;
		}
	}
	
	void Awake() {
		_instance = this;
		reticleColliders = new List<SphereCollider>();
		reticles = new List<GameObject>();
		explosions = new List<GameObject>();
		enemies = new List<EnemyDotAI>();
		colliders = new List<SphereCollider>();
        catapultColliders = new List<SphereCollider>();
	}
	
	void OnDestroy() {
		_instance = null;	
	}
	
	void Start () 
	{
		// get references
		player = playerObject.GetComponent<PlayerControl>();
	}
	
	// Dots inside a registered explosion die; dots inside a catapult element (an inflated airbag)
	// are flung away from its centre and splat on the walls.
	void Update () {
		// Iterates a copy because KillEnemy removes the dot from enemies in the middle of the
		// loop.
		foreach (EnemyDotAI ai in enemies.ToArray()) {
			if (ai.skipCollisionResolution || ai.state == EnemyState.Inactive) {
				continue;
			}
			if (explosions.Exists(e => Touches(e.GetComponent<SphereCollider>(), ai))) {
				KillEnemy(ai);
				continue;
			}
			SphereCollider col = catapultColliders.Find(c => Touches(c, ai));
			// A dot is flung only when it touches a catapult collider and has a CatapultedEnemy
			// component that is currently disabled. The force source is the collider centre
			// flattened to z 0, and its radius is the world-space half-width.
			CatapultedEnemy flung = col != null ? ai.GetComponent<CatapultedEnemy>() : null;
			if (flung != null && !flung.enabled) {
				Vector3 source = col.transform.position;
				source.z = 0;
				flung.sourceOfForce = source;
				flung.sourceRadius = col.bounds.extents.x;
				flung.speed = 40f;
				flung.killOnImpact = true;
				ai.ChangeToState("CatapultedEnemy");
			}
		}
	}

	// Overlap in the XY plane, as the reticles are tested.
	bool Touches(SphereCollider col, EnemyDotAI ai) {
		// Compares squared distances in XY to avoid a square root. Example: a collider at (0,0), a
		// dot at (3,4), extents.x 2 and enemyRadius 3.5 give 25 < 5.5² = 30.25, so they touch.
		Vector3 d = col.transform.position - ai.transform.position;
		d.z = 0;
		float r = col.bounds.extents.x + ai.enemyRadius;
		return d.sqrMagnitude < r * r;
	}

	public void AddReticle (GameObject reticle)
	{
		reticles.Add (reticle);
		reticleColliders.Add(reticle.GetComponent<SphereCollider>());
	}
	
	public void RemoveReticle (GameObject reticle)
	{
		reticles.Remove(reticle);	
		reticleColliders.Remove(reticle.GetComponent<SphereCollider>());	
	}
	
    public void AddCatapultCollider(SphereCollider col)
    {
        catapultColliders.Add(col);
    }

    public void RemoveCatapultCollider(SphereCollider col)
    {
        catapultColliders.Remove(col);
    }
    
	public void AddExplosion (GameObject ea)
	{
		explosions.Add (ea);
	}
	
	public void RemoveExplosion (GameObject ea) {
		explosions.Remove (ea);	
	}
		
	public void AddEnemy (EnemyDotAI ai)
	{
		enemies.Add (ai);
	}
	
    /// <summary>
    /// With null kill data this is a plain kill that uses the dot's current death prefab name;
    /// otherwise the prefab name, z offset and kill counter are applied first.
    /// </summary>
    public void KillEnemy(EnemyDotAI ai, DotKillData dk)
    {
        if (dk != null)
        {
            // set proper animations and score
            ai.deathPrefabName = dk.dotDeathPrefabName;
            ai.deathZOffset = dk.zOffset;
            if(dk.killCounter != null)
            {
                dk.killCounter.DotKills++;
            }
        }
        KillEnemy(ai);
    }
	/// <summary>
	/// Every KillEnemy overload runs _KillEnemy and then RemoveObjectFromGame. The plain form turns
	/// on scoring, combo and death animation, and the single bool form lets only the animation be
	/// switched off.
	/// </summary>
	public void KillEnemy (EnemyDotAI ai)
	{
		_KillEnemy(ai);
		RemoveObjectFromGame(ai.gameObject);
	}
	
	public void KillEnemy (EnemyDotAI ai, bool showDeathAnim)
	{
		_KillEnemy(ai, true, true, showDeathAnim);
		RemoveObjectFromGame(ai.gameObject);	
	}
	
	public void KillEnemy (EnemyDotAI ai, bool addToScore, bool giveJewel, bool showDeathAnim)
	{
		_KillEnemy(ai, addToScore, giveJewel, showDeathAnim);
		RemoveObjectFromGame(ai.gameObject);
	}
	
	private void _KillEnemy (EnemyDotAI ai)
	{
		_KillEnemy(ai, true, true, true);
	}
	
	
	/// <summary>
	/// The removal message goes out while the dot is still in enemies and before the death
	/// animation is taken from the pool. Scoring is also gated by disableDotPoints.
	/// </summary>
	private void _KillEnemy (EnemyDotAI ai, bool addToScore, bool createJewel, bool createDeathAnim)
	{
        if (addToScore && !disableDotPoints)
        {
            AddEnemyToScore();
        }
        if (createJewel)
        {
           SpawnJewel(ai.gameObject.transform.position);
        }
        Messenger<EnemyDotAI>.Invoke("enemyDot_removed_from_arena", ai);
		enemies.Remove (ai);
        if (createDeathAnim)
        {
            GameObject o = ObjectPool.instance.GetObjectForType(ai.deathPrefabName, false);
            Vector3 pos = ai.transform.position;
			DotDeathAnim deathAnim = o.GetComponent<DotDeathAnim>();
			pos.z = deathAnim.zOffset + ai.deathZOffset;
			
			//trails don't handled new object properly unless we tell it to
			deathAnim.Reset();
			
            o.transform.position = pos;
            // Rotates the animation to face deathDirection; for example, a direction of (0,1)
            // gives atan2 = 90 degrees about the z axis.
            float angle = Mathf.Atan2(ai.deathDirection.y, ai.deathDirection.x) *Mathf.Rad2Deg;
            o.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    
		
            o.rigidbody.AddForce(ai.deathDirection*(deathAnim.explosionForceFactor));
			o.rigidbody.drag = 0.9f;
        }
    }

	
	/// <summary>
	/// Dots tagged enemyDot go back through EnemyDotAI.ReleaseEnemyDot. Anything else is offered to
	/// the object pool and destroyed only if the pool rejects it.
	/// </summary>
	private void RemoveObjectFromGame (GameObject o)
	{
        if (o.CompareTag("enemyDot"))
        {
            EnemyDotAI.ReleaseEnemyDot(o);
        }
        else if (!ObjectPool.instance.PoolObject(o))
        {
            Destroy(o);
        }
	}
	
	void AddEnemyToScore ()
	{
        Messenger<int>.Invoke("scoredata_addToScore", ScoreData.DOT_BASE_VALUE);
	}
	
	
	void SpawnJewel (Vector3 pos)
	{
        // Posts the current combo multiplier as the combo value. Nothing is posted when no
        // ComboMonitor exists or when value increases are disabled.
        if(ComboMonitor.Instance != null && !disableDotValueIncrease)
        {
            Messenger<int>.Invoke("scoredata_addCombo", ComboMonitor.Instance.MultiplierValue);
        }
	}

    /**
     * Detect closest dot and return true if there is one. Otherwise, currentEndPoint 
     * is set to Vector3.zero.
     */
    
    public bool FindClosestDot (Vector3 startPosition, Vector3 endPosition, out Vector3 currentEndPoint)
    {	
        RaycastHit hit;
        int mask = 1 << LayerMask.NameToLayer("dotRayCollisionLayer");

        // The ray uses only the direction toward endPosition and a fixed length of 10, however far
        // away endPosition is.
        if (Physics.Raycast(startPosition, (endPosition - startPosition).normalized, out hit, 10, mask))
        {
            currentEndPoint = hit.transform.position;

            return true;
        }

        currentEndPoint = Vector3.zero;
        return false;
    }
    
    // determine if any of the enemies are close enough to be hit by our bullet
    public bool KillClosestDot(Vector3 startPosition, Vector3 endPosition, string deathAnimName, KillCounter killCounter)
    {
        RaycastHit hit;
        int mask = 1 << LayerMask.NameToLayer("dotRayCollisionLayer");

        Vector3 direction = endPosition - startPosition;
        // Here the ray length is the distance between the two points, so only dots lying between
        // them can be hit.
        if (Physics.Raycast(startPosition, direction.normalized, out hit, direction.magnitude, mask))
        {
            // The hit collider sits on a child, and its parent carries EnemyDotAI; a hit with no
            // parent counts as a miss and returns false.
            Transform t = hit.collider.gameObject.transform.parent;
            if (t != null)
            {
                EnemyDotAI ai = t.gameObject.GetComponent<EnemyDotAI>();
                ai.deathPrefabName = deathAnimName;
                KillEnemy(ai);
                killCounter.DotKills++;
                return true;
            }
        }
        
        return false;
    }
    
    // returns a list of the dots colliding with the current reticles
    public List<EnemyDotAI> IsReticleHittingEnemies ()
	{
		// Returns null when no reticles are registered, but an empty list when reticles exist and
		// nothing overlaps, so callers must handle both. A dot touching several reticles is added
		// once per reticle.
		if (reticles.Count == 0) {
			return null;
		}
		
		List<EnemyDotAI> ret = new List<EnemyDotAI>();
		
		for (int i = 0; i < reticleColliders.Count; i++) {
			foreach (EnemyDotAI eItem in enemies) {
                // skip over this dot in collision resolution if it already interacted with catapult phase
                // or ignored the tentacle
                if(eItem.skipCollisionResolution)
                {
                    continue;
                }

				Vector3 reticlePosition = reticleColliders[i].gameObject.transform.position;
				Vector3 dotPosition = eItem.gameObject.transform.position;
				reticlePosition.z = 0;
				dotPosition.z = 0;
				float distSquared = (dotPosition - reticlePosition).sqrMagnitude;
				float radSum = reticleColliders[i].radius + eItem.enemyRadius;

				if (distSquared < radSum*radSum) {
					ret.Add(eItem);
				}
			}
		}
	
		return ret;
	}
		

	public void OnEndGame () {
		ClearAllEnemies();		
		// disable all enemy collision checking.
		this.gameObject.SetActive(false);
	}
	
	public void ClearAllEnemies () {
		Messenger.Invoke("RemoveQueuePooler");
		
		// The generic dot death sound is set to volume 0 around the mass kill and back to 1
		// afterwards. Dots are removed with death animations but with no score and no combo.
		Fabric.EventManager.Instance.PostEvent("common/dot/death_generic", EventAction.SetVolume, 0f, this.gameObject);
		
		// copy the list because _KillEnemy will remove it from enemies
		EnemyDotAI[] es = new EnemyDotAI[enemies.Count];
		enemies.CopyTo(es);
		foreach (EnemyDotAI eitem in es) {
			_KillEnemy(eitem, false, false, true);
			RemoveObjectFromGame(eitem.gameObject);
		}
		Fabric.EventManager.Instance.PostEvent("common/dot/death_generic", EventAction.SetVolume, 1f, this.gameObject);
	}

}
