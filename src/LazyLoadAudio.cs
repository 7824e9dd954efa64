/*
 * On Awake, creates audioPrefab only if no object tagged audioManager is found, so an existing one
 * is reused rather than duplicated.
 */
using UnityEngine;

public class LazyLoadAudio : MonoBehaviour 
{
    #region Editor Var(s)
    public GameObject audioPrefab;
		
	#endregion

	#region members

	#endregion

	#region unity passthroughs

	void Awake() 
	{
		GameObject audio = GameObject.FindGameObjectWithTag("audioManager");

        if (audio == null)
        {
            Instantiate(audioPrefab);
        }
	}

	void Start() 
	{

	}
	
	void Update () 
	{
	
	}

	#endregion
}
