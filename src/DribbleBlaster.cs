/*
 * When this object's trigger touches an object tagged pinbarrier, it destroys that barrier, spawns
 * a death effect, awards score, broadcasts kill and shockwave messages and adds a combo link.
 */
using UnityEngine;

public class DribbleBlaster : MonoBehaviour {

    public GameObject deathPrefab;    
    public string blastComboName ;
    public string multiBlastComboName;

    [HideInInspector]
    public Quaternion deathRotation;

    int kills;

	// Use this for initialization
	void Start () 
    {
        kills = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("pinbarrier"))
        {
            PinBarrier PB = other.gameObject.GetComponent<PinBarrier>();
            // The effect uses the prefab's own rotation multiplied by deathRotation, which is
            // public but hidden in the Inspector.
            Instantiate(deathPrefab, other.gameObject.transform.position, deathPrefab.transform.rotation * deathRotation);
            Messenger<int, Vector3>.Invoke(PinballScoreKeeper.SCORE_ADD, PinballScoreKeeper.starBeamKilLValue, other.gameObject.transform.position);
            Messenger.Invoke(PinballScoreKeeper.MSG_KILLEDBADDIE);
            PB.Kill();
            kills++;
            Messenger.Invoke("Starbeamkill");
            Messenger<Vector3>.Invoke("CreateShockwave", other.gameObject.transform.position);

            // kills is zeroed only in Start, so the first barrier this component destroys adds the
            // single-blast link and every later one adds the multi-blast link.
            if (kills == 1)
            {
                ComboMonitor.Instance.AddLink(new ComboChainLink(blastComboName));
            }
            else
            {
                ComboMonitor.Instance.AddLink(new ComboChainLink(multiBlastComboName));
            }
        }
    }
}
