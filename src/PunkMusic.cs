/*
 * Reference-counts live instances, so the first one to come up starts the superball music and only
 * the last one to go down mutes it.
 */
using UnityEngine;

public class PunkMusic : MonoBehaviour
{
    bool _silenced;

	// Use this for initialization
	void Start ()
    {
        BringUp();
	}

    void OnDisable()
    {
        BringDown();
    }

    // Update is called once per frame
    void Update ()
	{
    }

    /// <summary>
    /// Shared by all instances, this counts instances that have come up and not yet been brought
    /// down.
    /// </summary>
    static public int PUNK_COUNT = 0;
    void BringUp()
    {
        if (PUNK_COUNT == 0)
        {
            Fabric.EventManager.Instance.SetParameter("music/all_themes", "SuperballVolume", 1f);
            Fabric.EventManager.Instance.PostEvent("music/superball_theme");
        }
        PUNK_COUNT++;
    }
	
    public void BringDown()
    {
        // _silenced makes each instance decrement the count only once, whether BringDown comes
        // from OnDisable or from an outside call.
        if (_silenced == true) return;

        PUNK_COUNT--;
        if (PUNK_COUNT == 0)
        {
            // Unlike in BringUp, the manager is checked for null here, since this path can run
            // from OnDisable.
            if (Fabric.EventManager.Instance != null) Fabric.EventManager.Instance.SetParameter("music/all_themes", "SuperballVolume", 0f);
        }
        _silenced = true;
    }
}
