using UnityEngine;

public class EnemyWaveSplitter : EnemyWaveBase {

    int enemyCounter; // for tracking when we need to move to a new clump of 3
    int enemyCount;

    // the distance between party members when they randomly spawn
    public float splitDistance = 1f;


    // Use this for initialization
    void Start () {

        enemyCounter = 0;
        enemyCount = GetEnemyCount();
        WorldBoundary wb = GameObject.FindGameObjectWithTag("worldBounds").GetComponent<WorldBoundary>();

        // Each clump of 3 shares one random position
        Vector3[] positions = new Vector3[enemyCount * 3];
        float left = wb.Left;
        float right = wb.Right;
        float top = wb.Top;
        float bottom = wb.Bottom;

        for (int ii = 0; ii < positions.Length; ii+=3) {
            Vector3 p = new Vector3(Random.Range( left, right ), Random.Range( bottom, top ), 0 );
            positions[ii] = p;
            positions[ii+1] = p;
            positions[ii+2] = p;
        }

        SubmitEnemyList( positions );

    }

    protected override void SpawnEnemy(Vector3 pos){
        // The counter starts at 0, so the offsets go lower right, top, lower left for each clump
        // of three; this relies on the spawn order matching the position order.
        int mod = enemyCounter % 3;
        Vector3 targetPos = pos;
        Vector3 diff;
        // Set relative position
        if( mod == 1 ){
            diff = new Vector3(0, splitDistance, 0);
        }else if( mod == 0){
            diff = new Vector3((splitDistance), -splitDistance, 0);
        }else{
            diff = new Vector3(-splitDistance, -splitDistance, 0);
        }
        
        targetPos += diff;

        // spawn the dots
        GameObject dot = EnemyDotAI.CreateEnemyDot(pos);
        if( dot == null ){
            return;
        }
        EnemyDotAI ai = dot.GetComponent<EnemyDotAI>();
        ai.BounceAppear();
        dot.collider.enabled = false;
        ai.targetStateAfterBounceAppear = "EnemyMoveToPoint";
        EnemyMoveToPoint goerPoint = dot.GetComponent<EnemyMoveToPoint>();
        goerPoint.targetPoint = targetPos;
        goerPoint.startingPoint = pos;

        // The counter only advances when a dot is really created, so a failed spawn shifts the
        // offsets of the dots that follow.
        enemyCounter++;
    }
}
