/*
 * Sets the sprite's alpha from the voice level on the same object, scaled by alphaDampener and
 * clamped to 0..maxAlpha, e.g. level 2 gives 0.6.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dSprite))]
[RequireComponent(typeof(VoiceVisualizer))]
public class SpriteAlphaVisualizer : MonoBehaviour {
    
    private tk2dSprite _sprite;
    private VoiceVisualizer _voice;
    private float _lastVal;
    
    //scriptable parameters

    public float changeThreshold = 0.08f;
    public float alphaDampener = 0.3f;
    public float maxAlpha = 0.8f;
    // Use this for initialization
    void Start () {
        _voice = GetComponent<VoiceVisualizer>();
        _sprite = GetComponent<tk2dSprite>();
        // A level of zero or more differs from -1 by at least the threshold, so the first such
        // reading is applied.
        _lastVal = -1.0f;
    }
    
    // Update is called once per frame
    void Update () {
        Color curColor = _sprite.color;
        float voiceLevel = _voice.CurrentValue;
        
        curColor.a = Mathf.Clamp(voiceLevel*alphaDampener, 0.0f, maxAlpha);
        
        if (Mathf.Abs(voiceLevel-_lastVal) >= changeThreshold)
        {
            _sprite.color = curColor;
            _lastVal = voiceLevel;
        }
    }
}
