/*
 * Pushes an enemy dot straight away from a force source when the component is enabled, with a
 * start speed that drops the farther the dot starts from that source. Each Update moves it,
 * shrinks the speed by a time-scaled factor and, once speed reaches 2 or less, asks the EnemyDotAI
 * to change to the state named by an empty string. Every frame the dot is also kept inside the
 * AI's world boundary, and touching an edge kills it through the collision manager when
 * killOnImpact is set.
 */
using UnityEngine;

public class CatapultedEnemy : EnemyBehavior {

    public Vector3 catapultDirection;

    public float speed = 18f;
	
	public bool killOnImpact = true;
		
    public Vector3 sourceOfForce;
    public float sourceRadius;

    private EnemyDotAI enemyAI;

    private Transform _dotTransform;
	
	// Use this for initialization
    public override void Start () {	
    }

    private void Awake()
    {
        // Awake runs before OnEnable, so the cached transform is ready when the direction is
        // computed.
        _dotTransform = gameObject.transform;
    }

    private void OnEnable()
    {
        catapultDirection = _dotTransform.position - sourceOfForce;
        // Zeroing z keeps the push in the play plane and makes the distance below ignore depth.
        catapultDirection.z = 0f;

        float distance = catapultDirection.magnitude;
        catapultDirection.Normalize();
        
        // Speed falls off linearly with distance: full at the source, none at sourceRadius.
        float distanceMod = Mathf.Clamp(1.0f - (distance / sourceRadius), 0.0f, 1.0f);
        speed *= distanceMod;

        // With speed 18 and sourceRadius 10, a dot 5 units away gets 9; at 10 units or more the
        // factor is 0 and the clamp lifts it to 2, the value at which Update ends the flight.
        speed = Mathf.Clamp(speed, 2f, 18f);

        // Update and DetectSplat both read this reference for the state change, radius, boundary
        // and collision manager.
        enemyAI = gameObject.GetComponent<EnemyDotAI>();

    }

    private void Update()
    {
        _dotTransform.position += catapultDirection * speed * TimeManager.deltaTime;
        speed *= TimeManager.instance.GetGeometricScalar(0.98f);

        if (speed <= 2f)
        {
            enemyAI.ChangeToState(string.Empty);
        }

        DetectSplat();
    }

    private void DetectSplat()
    {
        Vector3 enemyPosition = _dotTransform.position;
        Vector3 collisionNormal = Vector3.one;
        bool hit = false;
        
        // world coordinate translation
        float r = enemyAI.enemyRadius;

        WorldBoundary boundary = enemyAI.boundary;

        if (enemyPosition.x - r < boundary.Left)
        {
            hit = true;
            collisionNormal.x = -1.0f;
            enemyPosition.x = boundary.Left + r;
        }

        if (enemyPosition.x + r > boundary.Right)
        {
            hit = true;
            collisionNormal.x = -1.0f;
            enemyPosition.x = boundary.Right - r;
        }

        if (enemyPosition.y + r > boundary.Top)
        {
            hit = true;
            collisionNormal.y = -1.0f;
            enemyPosition.y = boundary.Top - r;
        }

        if (enemyPosition.y - r < boundary.Bottom)
        {
            hit = true;
            collisionNormal.y = -1.0f;
            enemyPosition.y = boundary.Bottom + r;
        }

        // The dot is kept inside the edges it touched.
        _dotTransform.position = enemyPosition;
        
        if (hit && this.killOnImpact)
        {
            Kill();
        }
    }

    private void Kill()
    {
        enemyAI.collisionManager.KillEnemy(enemyAI);
    }
}
