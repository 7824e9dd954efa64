// The on/off switch of the cinematic camera filter that weapons and boss intros turn on and off.
public static class CinematicFilter
{
	static bool _on;

	public static void SetCinematicFilter(bool on)
	{
		_on = on;
	}

	public static bool IsCinematicFilterOn()
	{
		return _on;
	}
}
