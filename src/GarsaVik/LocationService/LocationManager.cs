using UnityEngine;

namespace GarsaVik.LocationService
{
	/// <summary>
	/// Hands out the device location. The location is the one saved under the LATITUDE and
	/// LONGITUDE prefs; when none is saved the listener gets null.
	/// </summary>
	public class LocationManager
	{
		public delegate void GPSListner(GPS gps);

		private static LocationManager mInstance;

		private HTTPResponseDelegate mGameModeUpdateListener;

		public static LocationManager Instance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = new LocationManager();
				}
				return mInstance;
			}
		}

		/// <summary>
		/// Calls the listener with the saved location, or with null when no location is saved.
		/// </summary>
		public void GetLocationData(GPSListner listener)
		{
			GPS gps = null;
			if (PlayerPrefs.HasKey(Constants.LATITUDE) && PlayerPrefs.HasKey(Constants.LONGITUDE))
			{
				gps = new GPS();
				gps.latitude = PlayerPrefs.GetFloat(Constants.LATITUDE).ToString("0.000000");
				gps.longitude = PlayerPrefs.GetFloat(Constants.LONGITUDE).ToString("0.000000");
			}
			listener(gps);
		}

		public void RemoveGameModeUpdateListener(HTTPResponseDelegate listener)
		{
			mGameModeUpdateListener -= listener;
		}
	}
}
