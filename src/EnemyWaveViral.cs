using UnityEngine;

public class EnemyWaveViral : EnemyWaveBase {

    // Use this for initialization
    void Start () {

        // How many enemies viruses will appear in the game
        int count = GetEnemyCount();
        WorldBoundary wb = GameObject.FindGameObjectWithTag("worldBounds").GetComponent<WorldBoundary>();
        Vector3[] enemySpawns = new Vector3[count];

        float left = wb.Left;
        float right = wb.Right;
        float top = wb.Top;
        float bottom = wb.Bottom;

        // Each virus gets its own independent random point inside the world bounds.
        for( int ii = 0; ii < enemySpawns.Length; ii++ ){
            enemySpawns[ii] = new Vector3( Random.Range( left, right ), Random.Range( bottom, top ), 0 );
        }

        SubmitEnemyList( enemySpawns );
    }
    protected override void SpawnEnemy(Vector3 pos){
        
        GameObject dot = EnemyDotAI.CreateEnemyDot(pos);
        if( dot == null ){
            return;
        }
        EnemyDotAI dai = dot.GetComponent<EnemyDotAI>();

        // There is no bouncing in, so we need to call bounce
        dai.BounceAppear();
        // After bouncing in, the dot switches to the viral behaviour state.
        dai.targetStateAfterBounceAppear = "EnemyViralState";

    }
}
