using UnityEngine;

// Spawns a single enemy and disappears
public class SingleEnemySpawner : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    // Spawn comes first, since the spawner destroys itself right after.
	    SpawnEnemy( this.gameObject.transform.position ); 
        Destroy( this.gameObject );
	}

    // Update is called once per frame
    void Update()
    {

    }

    // Spawns an enemy at the given position
    protected virtual void SpawnEnemy(Vector3 pos)
    {
        GameObject dot = EnemyDotAI.CreateEnemyDot(pos);
        if( dot == null ){
            return;
        }
        EnemyDotAI dai = dot.GetComponent<EnemyDotAI>();
        dai.BounceAppear();
    }
}
