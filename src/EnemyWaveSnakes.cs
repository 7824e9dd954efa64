using UnityEngine;

//Spawns multiple snakes at once
public class EnemyWaveSnakes : EnemyWaveBase {

    public int minSnakes;
    public int maxSnakes;
    public float maxSnakeReach;

    public int verticesPerSnake;

    // Current number of snakes spawned this wave
    private int snakeCount;

    // paths the snakes will use to draw out their enemies
    private SnakePath[] paths;

    // time until the next set of enemies spawn
    private float timeTilNextSpawn; 
    private int enemyCount;
    private int currentEnemySetCount;

    // Use this for initialization
    void Start () {

        // Each of these is one value per wave, read once here, so changing the fields later has no
        // effect on a running wave.
        snakeCount = GetSnakeCount();
        enemyCount = GetEnemyCount();
        currentEnemySetCount = 0;

        WorldBoundary wb = GameObject.FindGameObjectWithTag ("worldBounds").GetComponent<WorldBoundary>();

        Vector3[] startingPositions = new Vector3[snakeCount];
        float left = wb.Left;
        float right = wb.Right;
        float top = wb.Top;
        float bottom = wb.Bottom;
        
        // One random start inside the world bounds per snake; a start near an edge can still send
        // vertices outside, since the reach is not clamped.
        for( int ii = 0; ii < startingPositions.Length; ii++ ){
            startingPositions[ii] = new Vector3( Random.Range( left, right ), Random.Range(bottom, top), 0 );
        }
        GenerateSnakePaths(startingPositions);
        timeTilNextSpawn = delayBetweenCascades;
    }

    // Used for visualizing the paths the snakes will take
    void OnDrawGizmos(){

        // Draw the snakes radius of effect
        Gizmos.DrawWireSphere(this.gameObject.transform.position, maxSnakeReach);

        // Paths only exist after Start, so in edit mode only the reach sphere around this object
        // is drawn.
        if (paths != null) {
            foreach (SnakePath p in paths) {
                iTween.DrawPath (p.path);
                Gizmos.DrawWireSphere (p.path [0], maxSnakeReach);
            }
        }
    }

    int GetSnakeCount(){
        return GetInterpolatedCount(minSnakes, maxSnakes);
    }

    // Generates the snake paths to use
    void GenerateSnakePaths( Vector3[] startingPositions ){
        
        // Initialize our set of paths
        paths = new SnakePath[startingPositions.Length];
        for (int ii = 0; ii < paths.Length; ii++) {
            SnakePath snake = new SnakePath();
            // With verticesPerSnake below 2 the start and end share slot 0 and the end point
            // overwrites the start.
            snake.path = new Vector3[verticesPerSnake];

            //Starting point
            snake.path[0] = startingPositions[ii];

            // ending point
            snake.path[ snake.path.Length-1 ] = RandomEndPoint( startingPositions[ii], maxSnakeReach );

            //interior points
            for( int jj = 1; jj < snake.path.Length-1; jj++ ){
                // Interior vertices fall anywhere inside the reach circle, so the path can cross
                // itself; flattening z keeps it on the play plane.
                Vector3 v = Random.insideUnitSphere * maxSnakeReach;
                v.z = 0;
                snake.path[jj] = v + startingPositions[ii];
            }
            paths[ii] = snake;
        }
    }

    // Generates a random point on a circle's circumference
    Vector3 RandomEndPoint(Vector3 center, float radius){
        // Integer overload, so the angle is a whole degree from 0 to 359.
        float angle = Random.Range(0, 360);
        float angleInRadians = angle * Mathf.Deg2Rad;
        return new Vector3(center.x + Mathf.Cos(angleInRadians) * radius, center.y + Mathf.Sin(angleInRadians) * radius, 0);
    }

    public override void Update ()
    {
        // While the wave's initial delay is still running, the cascade timer does not tick.
        if (IsTimeLeftTilSpawn()) {
            return;
        }

        timeTilNextSpawn -= TimeManager.deltaTime;
        if( timeTilNextSpawn <= 0 ){
            timeTilNextSpawn = delayBetweenCascades;
            SpawnNextSetOfEnemies();
            currentEnemySetCount++;
            // Each tick spawns one dot per snake, so the wave ends after enemyCount ticks, giving
            // snakeCount * enemyCount dots in total.
            if(currentEnemySetCount >= enemyCount){
                RemoveFromGame();
            }
        }
    }

    // Spawns the next set of enemies
    void SpawnNextSetOfEnemies(){

        foreach (SnakePath p in paths) {
            SpawnDot(p);   
        }
    }

    // Spawns a dot that will follow the path
    void SpawnDot(SnakePath p){
        GameObject dot = EnemyDotAI.CreateEnemyDot(p.path[0]);
        if( dot == null ){
            return;
        }
        // The collider stays off while the dot bounces in; the follow-path state is left to handle
        // it from there.
        dot.collider.enabled = false;
        EnemyDotAI ai = dot.GetComponent<EnemyDotAI>();
        ai.BounceAppear();
        ai.targetStateAfterBounceAppear = "EnemyFollowPath";

        dot.GetComponent<EnemyFollowPath>().path = p.path;
    }
}
