/*
 * Gives a pinball enemy health and keeps it in a shared list of live barriers. It broadcasts hit,
 * score and kill messages as damage lands. A barrier stays inert until a BaddieSpawnFinished
 * message names its own game object, which enables its listed behaviours and its collider. OnHit
 * passes the new health to the state machine and then announces the hit. At zero or less health it
 * also sends score, kill and kill-count messages, shows a death effect and destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class PinBarrier : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances. Entries are added on enable and removed on disable, so the list
    /// holds only enabled barriers.
    /// </summary>
    private static List<PinBarrier> _allBarriers = new List<PinBarrier>();
    public static List<PinBarrier> AllBarriers { get { return _allBarriers; } }

    public int health = 5;
    public GameObject normalDeathPrefab;
    public List<MonoBehaviour> turnOnAfterSpawn;

    private BumperBaddieStateMachine _fsm;
    private int _startingHealth;
    private Transform _trans;
    private bool _spawned = false;

    public bool IsSpawned { get { return _spawned; } }

    void OnEnable()
    {
        _spawned = false;
        _allBarriers.Add(this);
        Messenger<GameObject>.AddListener("BaddieSpawnFinished", OnFinishedSpawn);
        // Uses equality, not >=, so the crowd line fires only when the count goes from four to
        // five, and a sixth barrier does not repeat it.
        if (_allBarriers.Count == 5)
        {
            Messenger.Invoke(BaronVoiceSystem.MSG_CROWD);
        }
    }
    void OnDisable()
    {
        _allBarriers.Remove(this);
        Messenger<GameObject>.RemoveListener("BaddieSpawnFinished", OnFinishedSpawn);
    }

    void OnFinishedSpawn(GameObject obj)
    {
        if (obj == this.gameObject)
        {
            foreach (var mono in turnOnAfterSpawn)
            {
                mono.enabled = true;
            }
            gameObject.collider.enabled = true;
            _spawned = true;
        }
    }

    // Use this for initialization
    void Start()
    {
        _trans = transform;
        _startingHealth = health;
        _fsm = GetComponent<BumperBaddieStateMachine>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnHit(int dmg)
    {
        // Taken before damage is subtracted, so it is true only for the hit that lands at full
        // starting health.
        var isVirgin = health == _startingHealth;
        health -= dmg;
        _fsm.OnHit(health);
        Messenger<PinBarrier, bool>.Invoke("BaddieHit", this, isVirgin);
        if (health <= 0)
        {
            Messenger<int, Vector3>.Invoke(PinballScoreKeeper.SCORE_ADD, PinballScoreKeeper.pinBarrierValue, _trans.position);
            Messenger<PinBarrier>.Invoke("KilledBarrier", this);
            Messenger.Invoke(PinballScoreKeeper.MSG_KILLEDBADDIE);
            ShowNormalDeath();
            Kill();
        }
    }

    public void ShowNormalDeath()
    {
        Fabric.EventManager.Instance.PostEvent("boss/vinnvinn/death_short", Fabric.EventAction.PlaySound, gameObject);
        Instantiate(normalDeathPrefab, transform.position, normalDeathPrefab.transform.rotation);
    }

    public float SquareDistanceTo(Vector3 pos)
    {
        return (_trans.position - pos).sqrMagnitude;
    }
    public bool InAngleRange(Vector3 startVec, Vector3 pos, float angleRange)
    {
        var angleTo = Vector3.Angle(startVec, _trans.position - pos);
        return angleTo <= angleRange;
    }
    public void Kill()
    {
        Destroy(gameObject);
    }
}
