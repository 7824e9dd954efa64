using UnityEngine;

public class EnemyWaveTrailPlayer : EnemyWaveBase {

    GameObject player;

    // Use this for initialization
    void Start () {

        player = GameObject.FindGameObjectWithTag("Player");
        int enemyCount = GetEnemyCount();

        //We need an array in the correct size, rather then specific entries.
        Vector3[] enemyList = new Vector3[enemyCount];
        SubmitEnemyList(enemyList); 
    }

    // Since these dots a fired everywhere in the screen, we don't really care about point and will create at players' position
    protected override void SpawnEnemy(Vector3 pos){
        // The submitted position is ignored; each dot appears where the player is at the moment it
        // spawns.
        Vector3 p = player.transform.position;
        GameObject dot = EnemyDotAI.CreateEnemyDot(p);
        if( dot == null ){
            return;
        }

        //For this one, we are overriding the state cals from default, and changing to Bounce Appear.
        dot.GetComponent<EnemyDotAI>().BounceAppear();
    }
}
