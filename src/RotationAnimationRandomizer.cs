/*
 * Sets random rotation speeds on the attached RotationAnimationHelper for each enabled axis. Each
 * speed is drawn from that axis's min/max range, at Start and on every enable.
 */
using UnityEngine;

/// <summary>
/// Rotation Randomizer -- Sets vals for RotationAnimationHelper
/// </summary>
[RequireComponent(typeof(RotationAnimationHelper))]
public class RotationAnimationRandomizer : MonoBehaviour
{
    #region inspector

    [Tooltip("randomize this axis")]
    public bool xEnabled;
	
	[Tooltip("randomize this axis")]
	public bool yEnabled;
	
	[Tooltip("randomize this axis")]
	public bool zEnabled;

    [Tooltip("range for rotational speed on axis at start/onEnable")]
    public float xMin;
    [Tooltip("range for rotational speed on axis at start/onEnable")]
    public float xMax;

	[Tooltip("range for rotational speed on axis at start/onEnable"), Space(10)]
	public float yMin;
	[Tooltip("range for rotational speed on axis at start/onEnable")]
	public float yMax;

	[Tooltip("range for rotational speed on axis at start/onEnable"), Space(10)]
	public float zMin;
	[Tooltip("range for rotational speed on axis at start/onEnable")]
	public float zMax;

    #endregion

    #region members

    private RotationAnimationHelper _helper;

    #endregion

    #region unity passthroughs

    /// <summary>
    /// Awake runs before the first OnEnable, so _helper is set before SetVars first uses it.
    /// </summary>
    void Awake()
    {
        _helper = GetComponent<RotationAnimationHelper>();
    }

    void Start()
    {
        SetVars();
    }

    /// <summary>
    /// On first activation OnEnable runs before Start, so speeds are drawn twice. Later
    /// reactivations draw once, giving a new speed each time.
    /// </summary>
    void OnEnable()
    {
        SetVars();
    }

    void SetVars()
    {
        if (xEnabled)
        {
            // The float Range includes both ends. Disabled axes keep whatever speed the helper
            // already has.
            _helper.xSpeed = Random.Range(xMin, xMax);
        }

		if (yEnabled)
		{
			_helper.ySpeed = Random.Range(yMin, yMax);
		}

		if (zEnabled)
		{
			_helper.zSpeed = Random.Range(zMin, zMax);
		}
    }

    void Update()
    {

    }

    #endregion
}
