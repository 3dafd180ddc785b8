// Stand-in for Unity's Renderer, LineRenderer and ParticleSystem (not the engine): they keep their state and draw nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class LineRenderer : Renderer
	{
		Vector3[] mPositions = new Vector3[2];

		public int positionCount
		{
			get { return mPositions.Length; }
			set { System.Array.Resize(ref mPositions, value < 0 ? 0 : value); }
		}

		// Like Unity, an index outside positionCount is an error that changes nothing.
		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= mPositions.Length)
			{
				Debug.LogError("LineRenderer.SetPosition index out of bounds!");
				return;
			}
			mPositions[index] = position;
		}

		public Vector3 GetPosition(int index) { return mPositions[index]; }
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
