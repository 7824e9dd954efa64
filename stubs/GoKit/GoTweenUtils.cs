// Stand-in for GoKit's GoTweenUtils: the easing curves.
using System;

public static class GoTweenUtils
{
	// An easing function in the (time, begin, change, duration) form.
	public static Func<float, float, float, float, float> easeFunctionForType(GoEaseType easeType)
	{
		return (t, b, c, d) => b + c * ease(easeType, t / d);
	}

	const float Back = 1.70158f;

	// Eased progress for progress p in 0..1.
	internal static float ease(GoEaseType type, float p)
	{
		switch (type)
		{
			case GoEaseType.SineOut: return (float)Math.Sin(p * Math.PI / 2);
			case GoEaseType.SineInOut: return (1f - (float)Math.Cos(p * Math.PI)) / 2f;
			case GoEaseType.CubicOut: return 1f - (1f - p) * (1f - p) * (1f - p);
			case GoEaseType.ExpoIn: return p <= 0f ? 0f : (float)Math.Pow(2, 10 * (p - 1));
			case GoEaseType.ExpoOut: return p >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * p);
			case GoEaseType.BackIn: return p * p * ((Back + 1f) * p - Back);
			case GoEaseType.BackOut: return 1f - ease(GoEaseType.BackIn, 1f - p);
			case GoEaseType.ElasticOut: return p <= 0f || p >= 1f ? p : (float)(Math.Pow(2, -10 * p) * Math.Sin((p - 0.075) * 2 * Math.PI / 0.3)) + 1f;
			default: return p;
		}
	}
}
