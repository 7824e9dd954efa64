/*
 * On the level-load message, activates the beginning, first-checkpoint or second-checkpoint
 * instance and destroys the others, depending on the checkpoint tag and count.
 */
using UnityEngine;


public class StartingPrefabSelector : MonoBehaviour {

    [Tooltip("prefab for starting the level from the beginning")]
    public GameObject startingInstance;
    [Tooltip("prefab to use on starting from any checkpoint")]
    public GameObject checkpointInstance;
    [Tooltip("prefab to use on starting from 2nd checkpoint. If this is empty, the first checkpoint prefab will be used")]
    public GameObject checkpoint2Instance;


	public static string MSG_ONLOADEDLEVEL = "onload";

	// Use this for initialization
	void Awake () 
    {
		// Listening stops in OnDisable and OnEnable does not register again, so a disabled and
		// re-enabled object ignores later load messages.
		Messenger<CheckpointTag, int>.AddListener(MSG_ONLOADEDLEVEL, OnLoadLevel );

	}
	void Start() 
    {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable()
	{		
	}

	void OnDisable()
	{	
		Messenger<CheckpointTag, int>.RemoveListener(MSG_ONLOADEDLEVEL, OnLoadLevel );
	}

	
    private void OnLoadLevel(CheckpointTag tag, int checkpointCount)
	{
        if (tag == CheckpointTag.STARTPOS)
        {
            startingInstance.SetActive(true);
            Destroy(checkpointInstance);

			if( checkpoint2Instance != null )
			{
				Destroy(checkpoint2Instance);
			}
			
        }
        else
        {
            Destroy(startingInstance);

			// Any non-start tag with a count of 2 picks the second-checkpoint instance when one is
			// assigned; other counts, or an empty slot, fall back to the first checkpoint
			// instance.
			if( checkpointCount == 2 && checkpoint2Instance != null )
			{
				checkpoint2Instance.SetActive(true);
				Destroy(checkpointInstance);
			}
            else
            {
                checkpointInstance.SetActive(true);
				
				if( checkpoint2Instance != null )
				{
					Destroy(checkpoint2Instance);
				}
            }
        }

		
	}
}
