using UnityEngine;

public class OnEnterTriggerAudio : MonoBehaviour
{

    #region Editor Var(s)
    /// <summary>
    /// Specifies the Fabric Audio Event name
    /// <para>ex: the "SFX_Kaiju_Walk" sound event</para>
    /// </summary>
    public string audioEventName;
		
		#endregion

		#region unity passthroughs

		void Start () 
	{
	}

	void Update () 
	{
	}

	#endregion

	#region collision events

	/// <summary>
	/// This posts on any collider entering, with no tag or layer filter.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		Fabric.EventManager.Instance.PostEvent(audioEventName, Fabric.EventAction.PlaySound, gameObject);
	}

	#endregion
}
