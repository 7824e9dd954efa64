/*
 * Starts the object at a random height within the left wall's collider bounds and moves it right
 * at speed each frame using TimeManager's delta time. It is destroyed once it leaves the right
 * wall's trigger.
 */
using UnityEngine;

public class SpoutBoss : MonoBehaviour {

	public float speed;

	private Vector3 direction = Vector3.right;
	
	// Use this for initialization
	void Start () {
		GameObject leftWall = GameObject.FindGameObjectWithTag("leftWall");
        Vector3 location = gameObject.transform.position;
        location.y = leftWall.transform.position.y + Random.Range(-leftWall.collider.bounds.extents.y, leftWall.collider.bounds.extents.y);
        gameObject.transform.position = location;
	}
	
	// Update is called once per frame
	void Update () {
        gameObject.transform.position += direction * speed * TimeManager.deltaTime;
	}

    void OnTriggerExit(Collider other) {
        if(other.gameObject.CompareTag("rightWall"))
        {
            Destroy(gameObject);
        }
    }
}
