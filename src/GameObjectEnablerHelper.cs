/*
 * Serializable record of a target object, a delay and a triggered flag, defaulting to null, zero
 * and false.
 */
using UnityEngine;

[System.Serializable]
public class  GameObjectEnablerHelper
{
    public GameObject target;
    public float delay;
    public bool triggered;

    public GameObjectEnablerHelper()
    {
        target = null;
        delay = 0.0f;
        triggered = false;
    }
}
