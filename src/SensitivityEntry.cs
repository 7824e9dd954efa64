/// <summary>
/// The tilt sensitivity levels that the calibration button cycles through.
/// </summary>
public enum SensitivityEntry
{
	Slow,
	Normal,
	Hyper
}
