/*
 * When enabled, replaces the selected axes of the local Euler rotation with random angles from
 * their ranges. The current angles are kept on unselected axes.
 */
using UnityEngine;

public class RandomizedRotationRange : MonoBehaviour
{
    public bool randomX;
    public Vector2 xRange;
    public bool randomY;
    public Vector2 yRange;
    public bool randomZ;
    public Vector2 zRange;

    void OnEnable()
    {
        // Selected angles are replaced rather than added, so re-enabling does not build up
        // rotation.
        Vector3 newRot = transform.localRotation.eulerAngles;

        if (randomX == true)
        {
            newRot.x = Random.Range(xRange.x, xRange.y);
        }

        if (randomY == true)
        {
            newRot.y = Random.Range(yRange.x, yRange.y);
        }

        if (randomZ == true)
        {
            newRot.z = Random.Range(zRange.x, zRange.y);
        }

        transform.localRotation = Quaternion.Euler(newRot);
    }

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
