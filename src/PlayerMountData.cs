using UnityEngine;

/// <summary>
/// Holds references other scripts look up on the object tagged Player.
/// </summary>
public class PlayerMountData : MonoBehaviour
{
	public GameObject tipMount;
	public GameObject tailMount;
	public GameObject playerMesh;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
