/*
 * Spreads the clean-up of objects and enemies over several frames. Callers queue items with AddObj
 * and AddEnemy, and each Update, oldest first, returns up to two objects to ObjectPool and kills
 * up to two enemies through CollisionResolver. The pooler destroys its own GameObject once both
 * lists are empty. A RemoveQueuePooler message drains everything at once and then destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class QueuedObjectPooler : MonoBehaviour
{

    private List<GameObject> _objects;
    private List<EnemyDotAI> _enemies;

    /// <summary>
    /// The number of items handled per list each frame: 5 queued objects take three frames (2, 2,
    /// 1).
    /// </summary>
    private int _chunkSize = 2;

    void OnEnable()
    {
        Messenger.AddListener("RemoveQueuePooler",CleanUpPrematurely);
    }


    void OnDisable()
    {
        Messenger.RemoveListener("RemoveQueuePooler", CleanUpPrematurely);
        
    }

    // Use this for initialization
    void Start()
    {
        // AddEnemy and AddObj may run before Start, so each list is created only if it is still
        // null.
        if (_enemies == null)
        {
            _enemies = new List<EnemyDotAI>();
        }

        if (_objects == null)
        {
            _objects = new List<GameObject>();
        }
    }

    // Update is called once per frame
    void Update()
    {

        int count = _chunkSize;
        while (_objects.Count > 0 && count > 0)
        {
            RemoveObject();
            count--;
        }

        count = _chunkSize;
        while (_enemies.Count > 0 && count > 0)
        {
            RemoveEnemy();
            count--;
        }

        // This also fires on the first Update if nothing was queued.
        if(_objects.Count == 0 && _enemies.Count == 0){
            Destroy(gameObject);
        }
    }

    private void RemoveEnemy()
    {
        EnemyDotAI ai = _enemies[0];
        _enemies.Remove(ai);
        
        CollisionResolver.Instance.KillEnemy(ai,false);
    }

    private void RemoveObject()
    {
        GameObject o = _objects[0];
        
        _objects.Remove(o);
        ObjectPool.instance.PoolObject(o);
    }

    private void CleanUpPrematurely()
    {
        while (_objects.Count > 0)
        {
            RemoveObject();
        }

        while (_enemies.Count > 0)
        {
            RemoveEnemy();
        }

        Destroy(gameObject);
    }

    public void AddEnemy(EnemyDotAI ai)
    {
        if (_enemies == null)
        {
            _enemies = new List<EnemyDotAI>();
        }

        _enemies.Add(ai);
    }

    public void AddObj(GameObject o)
    {
        if (_objects == null)
        {
            _objects = new List<GameObject>();
        }

        _objects.Add(o);
    }

}
