/*
 * Spawns a copy of the collision prefab and moves it to the given x and y, keeping the prefab's
 * own z.
 */
using UnityEngine;

public class CapMovementCollisionHelper : MonoBehaviour
{
    public GameObject onCollisionPrefab;

    public virtual void OnWallCollision(float x, float y, float z)
    {
        GameObject go = Instantiate(onCollisionPrefab) as GameObject;
        Vector3 position = go.transform.position;
        position.x = x;
        position.y = y;
        go.transform.position = position;
    }
}
