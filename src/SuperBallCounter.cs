/*
 * Counts ball entries into this trigger toward two effects. One count is shared by every counter
 * and is reported on each entry through hitGoalTrigger; at GoalTriggerAmount it turns on the
 * entering ball's plow mode and starts over. A separate combo count in each counter fires a laser
 * blast when laserTriggerCount entries each come within triggerMaxGap of the last.
 */
using UnityEngine;
using Fabric;

public class SuperBallCounter : MonoBehaviour {
    public float triggerMaxGap = 0.25f; //max time between two goal triggers so that they count
    public int laserTriggerCount = 3; //a "combo" value - aka, how many goal triggers need to get hit to fire the laser
    /// <summary>
    /// Static, so entries into any counter add to the same total.
    /// </summary>
    public static int GoalTriggers;
    public GameObject shockwavePrefab;
    public GameObject laserBlastPrefab;
    public float laserOrientation; //0 = left, 90 = top, 180 = right, 270 = down
    public static int GoalTriggerAmount = 20;
    private float triggerTimeLeft;
    private int triggers;
    private Quaternion laserRotation;

    void Start()
    {
        // Subtracting 90 maps the orientation onto a z rotation, e.g. 0 gives -90 and 90 gives 0.
        laserRotation = Quaternion.AngleAxis(laserOrientation - 90, new Vector3(0, 0, 1));
    }
	
	// Update is called once per frame
	void Update () {
	    // Once the gap runs out the combo resets, so a slow entry starts the count again from one.
	    triggerTimeLeft -= TimeManager.deltaTime;
	    if (triggerTimeLeft <= 0)
	    {
	        triggers = 0;
	        triggerTimeLeft = 0;
	    }
	}
    //fires laser if needed
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("soccerball"))
        {
            ++GoalTriggers;
            // Sent before the reset below, so listeners see the full amount, e.g. 20 of 20, on the
            // entry that starts plow mode.
            Messenger<int, int, Vector3>.Invoke("hitGoalTrigger", GoalTriggers, GoalTriggerAmount, gameObject.transform.position);

            if (GoalTriggers >= GoalTriggerAmount)
            {
                GoalTriggers = 0;
                other.gameObject.GetComponent<SoccerBall>().EnablePlowMode();
                GameObject.Instantiate(shockwavePrefab, other.gameObject.transform.position, Quaternion.identity);
            }

            if (ShouldLaunchLaser())
            {
                EventManager.Instance.PostEvent("weapon/starbeam", gameObject);
                GameObject.Instantiate(shockwavePrefab, other.gameObject.transform.position, Quaternion.identity);
                Vector3 spawnPos = gameObject.transform.position;
                spawnPos.z = laserBlastPrefab.transform.position.z;
                GameObject laserBlast = GameObject.Instantiate(laserBlastPrefab, spawnPos, laserRotation) as GameObject;
                DribbleBlaster blaster = laserBlast.GetComponentInChildren<DribbleBlaster>();
                float deathRot = laserOrientation;
                // For 90, 270 and -90 the death rotation's sign is flipped, e.g. 90 becomes -90; 0
                // and 180 keep theirs.
                if (deathRot == -90 || deathRot == 90 || deathRot == 270)
                {
                    deathRot = deathRot * -1;
                }
                blaster.deathRotation = Quaternion.AngleAxis(deathRot, new Vector3(1.0f, 0.0f, 0.0f));
            }
        }
    }

    bool ShouldLaunchLaser()
    {
        // Every entry restarts the gap window and adds to the count; with a count of 3, the third
        // entry inside the gaps returns true and resets the count to zero.
        triggerTimeLeft = triggerMaxGap;
        ++triggers;
        if (triggers >= laserTriggerCount)
        {
            triggers = 0;
            return true;
        }
        return false;
    }
}
