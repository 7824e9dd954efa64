// Stand-in for the Unity engine's Random: seeded, deterministic random numbers.
namespace UnityEngine
{
	public sealed class Random
	{
		static System.Random rng = new System.Random(12345);

		// The engine reseeds at reset so that runs repeat.
		internal static void Reseed(int seed) { rng = new System.Random(seed); }

		// In [0, 1], both ends included.
		public static float value { get { return (float)(rng.Next() / (double)(int.MaxValue - 1)); } }

		public static float Range(float min, float max) { return min + (max - min) * value; }

		// Max excluded; when min > max the result lies in (max, min].
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			return min < max ? rng.Next(min, max) : min - rng.Next(0, min - max);
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f) return v;
				}
			}
		}

		public static Vector3 onUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = insideUnitSphere;
					if (v.sqrMagnitude > 1E-04f) return v.normalized;
				}
			}
		}
	}
}
