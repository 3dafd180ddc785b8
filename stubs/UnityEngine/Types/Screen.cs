// Stand-in for Unity's UnityEngine.Screen (not the engine): a phone screen of 1080x1920 pixels that turns with its orientation.
namespace UnityEngine
{
	public static class Screen
	{
		const int ShortSide = 1080;
		const int LongSide = 1920;
		static ScreenOrientation mOrientation = ScreenOrientation.Portrait;

		public static int width { get { return IsLandscape ? LongSide : ShortSide; } }
		public static int height { get { return IsLandscape ? ShortSide : LongSide; } }

		public static ScreenOrientation orientation
		{
			get { return mOrientation; }
			set { if (value != ScreenOrientation.Unknown) mOrientation = value; }
		}

		static bool IsLandscape
		{
			get { return mOrientation == ScreenOrientation.LandscapeLeft || mOrientation == ScreenOrientation.LandscapeRight; }
		}
	}
}
