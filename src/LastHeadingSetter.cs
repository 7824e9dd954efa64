/*
 * Each frame turns the sibling tilt control's angle, in degrees, into a flat unit vector and
 * writes it to the tagged player's lastHeading. For example, 90 degrees gives (0, 1, 0).
 */
using UnityEngine;

[RequireComponent(typeof(ReticleTiltControl))]
public class LastHeadingSetter : MonoBehaviour {

	PlayerControl _player;
	ReticleTiltControl _tilter;
	
	Vector3 _newHeading;
	
	// Use this for initialization
	void Start () {
		_newHeading = new Vector3();
		_tilter = this.GetComponent<ReticleTiltControl>();
		_player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		_newHeading.x = Mathf.Cos(_tilter.angle * Mathf.Deg2Rad);
		_newHeading.y = Mathf.Sin(_tilter.angle * Mathf.Deg2Rad);
		_newHeading.z = 0;
		_player.lastHeading = _newHeading;
	}
}
