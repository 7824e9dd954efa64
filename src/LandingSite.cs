using UnityEngine;

public class LandingSite : MonoBehaviour
{
    public GameObject objToSpawn;

    // Use this for initialization
    void Start()
    {
        // Delays the spawn by 1.7 seconds after Start.
        Invoke("Spawn", 1.7f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Spawn()
    {
        GameObject obj = Instantiate(objToSpawn) as GameObject;
        // The spawned object takes this site's world position.
        obj.transform.position = gameObject.transform.position;
    }
}
