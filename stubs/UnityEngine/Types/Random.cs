// Stand-in for Unity's UnityEngine.Random (not the engine): Range and value over one shared generator.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// 0 to 1, both ends included.
		public static float value { get { lock (generator) return (float)(generator.Next(0, 16777217) / 16777216.0); } }

		// Float range: max included.
		public static float Range(float min, float max) { return min + (max - min) * value; }

		// Int range: max excluded; an empty range gives min.
		public static int Range(int min, int max)
		{
			if (max <= min) return min;
			lock (generator) return generator.Next(min, max);
		}
	}
}
