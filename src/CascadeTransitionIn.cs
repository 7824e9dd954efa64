using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays one animation per listed object in order, one gapDelay apart after initialDelay, then
/// destroys itself.
/// </summary>
public class CascadeTransitionIn : MonoBehaviour
{

    public float initialDelay;

    public float gapDelay;

    public List<GameObject> _cascadedObjects;

    public string animationName;

    private float initialTimeLeft;
    private float gapDelayLeft;


    // Use this for initialization
    void Start()
    {
        initialTimeLeft = initialDelay;
        gapDelayLeft = gapDelay;
    }

    // Update is called once per frame
    void Update()
    {
        // Needs at least one object in the list, or the first index throws.
        initialTimeLeft -= Time.deltaTime;
        if (initialTimeLeft <= 0.0f)
        {
            initialTimeLeft = 0.0f;
            // The first object plays gapDelay after initialDelay ends, not right at that moment.
            gapDelayLeft -= Time.deltaTime;
            if (gapDelayLeft <= 0.0f)
            {
                StartAnimationForObject();
                gapDelayLeft = gapDelay;
            }
        }
    }

    //Gets the top cascaded object and plays the given animation, removing it from the list
    //When we've played all animations, we're done
    void StartAnimationForObject()
    {
        GameObject obj = _cascadedObjects[0];
        obj.animation.Play(animationName);
        _cascadedObjects.RemoveAt(0);
        if (_cascadedObjects.Count == 0)
        {
            // Removes this object, so the cascade only runs once.
            Destroy(gameObject);
        }
    }
}
