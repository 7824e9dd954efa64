/*
 * Listens for the PlaySequencerIndex message and steps the fortress theme forward through its
 * sequence by the number of steps it carries.
 */
using UnityEngine;

public class PlaySequenceIndexListener : MonoBehaviour
{
    private Fabric.SequenceComponent _component;

    // Use this for initialization
    void Start()
    {
        _component = GetComponent<Fabric.SequenceComponent>();
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable means only enabled instances respond to the
    /// message.
    /// </summary>
    void OnEnable()
    {
        Messenger<int>.AddListener("PlaySequencerIndex", PlayIndex);
    }

    void OnDisable()
    {
        Messenger<int>.RemoveListener("PlaySequencerIndex", PlayIndex);
    }

    void PlayIndex(int i)
    {
        // A TransitionCancel is posted first, then one TransitionSequence per step; an index of 0
        // or less posts only the cancel.
        Fabric.EventManager.Instance.PostEvent("music/fortress_theme", Fabric.EventAction.TransitionCancel, gameObject);
        for (int index = 0; index < i; index++)
        {
            Fabric.EventManager.Instance.PostEvent("music/fortress_theme", Fabric.EventAction.TransitionSequence, gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
