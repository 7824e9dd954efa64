/*
 * Adapts a tk2dAnimatedSprite to IPoolable: Reset stops the sprite and rewinds it to its first
 * frame, and OnStart plays it again.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dAnimatedSprite))]
public class PooledAnimatedSprite : MonoBehaviour, IPoolable
{
    private tk2dAnimatedSprite sprite;

    // Use this for initialization
    void Start()
    {
        sprite = gameObject.GetComponent<tk2dAnimatedSprite>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Reset()
    {
        // The sprite is null until Start has run.
        if (sprite != null)
        {
            sprite.StopAndResetFrame();
        }
    }

    public void OnStart()
    {
        if (sprite != null)
        {
            sprite.Play();
        }
    }
}
