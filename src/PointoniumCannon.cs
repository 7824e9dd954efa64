/*
 * Fires pointonium from the gun mount's position, aimed along the line from this object to the gun
 * mount, with random angle and speed spread. Each cooldown tick consults the optional firing
 * pattern, and only ticks whose slot is true actually shoot. The first tick comes right after the
 * activation delay ends, because timeTilFire starts at zero.
 */
using UnityEngine;

/// <summary>
/// Shoots pointonium based on a firing pattern and other settings
/// </summary>
public class PointoniumCannon : MonoBehaviour {

    public GameObject gunMount;
    public bool largePointonium;
    public float activiationDelay = 3f;
    public float coolDown = 0.5f;
    public float pointoniumSpeed = 1f;
    public float pointoniumLifeInSeconds = 5f;
    public float speedVariance;
    public float friction;
    public int angleSpread;
    public bool allowPointoniumToIntro = true;
    public bool[] firingPattern;

    [HideInInspector]
    public int pointoniumFired;

    private float timeTilFire;
    private int firingPatternIndex;
    private bool useFiringPattern;

	void Start () {
        firingPatternIndex = 0;
        useFiringPattern = false;

        // The pattern is used only if it is assigned and non-empty; otherwise every cooldown tick
        // fires.
        if (firingPattern != null) {
            useFiringPattern = firingPattern.Length > 0;
        }
	}

    // Draws a direction arrow on the map indicating where the cannon is facing, for easier level design.
    void OnDrawGizmos(){
        if( gunMount != null ){
            Vector3 start = this.gameObject.transform.position;
            Vector3 end = gunMount.transform.position - start;
            end.Normalize();
            end *= 1f;
            Gizmos.DrawLine(start, start + end );
        }

        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(transform.position, 0.1f);
    }
	
	// Ticks towards firing
	void Update () {
	    
        if( activiationDelay > 0 ){
            activiationDelay -= Time.deltaTime;
            return;
        }

        timeTilFire -= TimeManager.deltaTime;
        if (timeTilFire < 0) {
            timeTilFire = coolDown;
            
            if( CanShoot() ){
                ShootPointonium();              
            }    
        }

    }

    // uses the firing pattern data (if it exists) to determine if a pointonium positon should fire at this time
    bool CanShoot()
    {
        // A false slot still uses up its tick. With the pattern {true, false} and coolDown 0.5, a
        // shot goes out every 1 second.
        if (useFiringPattern)
        {
            bool canFire = firingPattern[firingPatternIndex];
            firingPatternIndex++;
            if (firingPatternIndex >= firingPattern.Length)
            {
                firingPatternIndex = 0;
            }
            return canFire;
        }

        return true;
    }

    // Physically fires the pointonium
    void ShootPointonium()
    {
        Vector3 gunPos = this.gunMount.transform.position;
        Vector3 direction = gunPos - this.gameObject.transform.position;
        // degrees
        float angle = (Mathf.Atan2(direction.y, direction.x)*Mathf.Rad2Deg) + Random.Range(-angleSpread/2, angleSpread/2);
        direction = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad), 0);

        // The speed falls between pointoniumSpeed and pointoniumSpeed plus speedVariance, and it
        // scales the unit direction into the launch velocity.
        direction *= pointoniumSpeed + Random.Range(0, speedVariance);

        // The friction vector points along the shot with a length equal to the friction setting,
        // and it is passed to the pointonium apart from the velocity.
        Vector3 friction = direction;
        friction.Normalize();
        friction *= this.friction;

        GameObject p = Pointonium.CreatePointonium(largePointonium, gunPos, pointoniumLifeInSeconds, direction, friction);
        if (!allowPointoniumToIntro)
        {
            p.GetComponent<Pointonium>().CancelIntro();
        }

        // This counts shots fired, not cooldown ticks.
        pointoniumFired++;
    }
}
