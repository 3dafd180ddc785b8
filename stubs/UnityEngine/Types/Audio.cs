// Stand-in for Unity's AudioSource, AudioClip and AudioListener (not the engine): silent; a source plays for its clip's length.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		float mLength;

		internal AudioClip(string name, float lengthSeconds)
		{
			this.name = name;
			mLength = lengthSeconds;
		}

		public float length { get { return mLength; } }
	}

	public sealed class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	public sealed class AudioSource : Behaviour
	{
		bool mStarted;
		float mStartTime;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }

		// Nothing is heard; the source counts as playing until its clip would have ended.
		public bool isPlaying
		{
			get
			{
				if (!mStarted || clip == null) return false;
				if (loop) return true;
				float p = pitch == 0f ? 1f : Mathf.Abs(pitch);
				return Time.realtimeSinceStartup - mStartTime < clip.length / p;
			}
		}

		public void Play()
		{
			if (clip == null) return;
			mStarted = true;
			mStartTime = Time.realtimeSinceStartup;
		}

		public void Stop() { mStarted = false; }
	}
}
