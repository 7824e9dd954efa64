/// <summary>
/// Mutable box that broadcast receivers raise to the longest transition duration.
/// </summary>
public class TransitionTimeArgs
{
	public float time;
}
