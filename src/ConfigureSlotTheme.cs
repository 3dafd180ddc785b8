/*
 * Holds serialized theme and spin tuning values and exposes the first instance ever constructed as
 * a static Instance, which stays null until one is built and is reset only when Destroy is given
 * that same instance.
 */
#region
using System;
#endregion

/// <summary>
/// @ module:      ConfigureSlotTheme
/// @ description: Theme and spin configuration values of slot machine
/// @ date:        05-June-2013
/// </summary>
[Serializable]
public sealed class ConfigureSlotTheme
{

	#region static fields

	public int reelCount;

	public float startDelayBetweenReels;

	public float reelStopDelay;

	public float stopDelayBetweenReels;

	public float animationDelayBetweenPaylines;

	public bool useStaticPaylines;

	public float defaultSpinSpeed;

	public float boostSpinSpeed;

	public float defaultAnticipateWaitSeconds;

	#endregion

	#region Singleton

	private static ConfigureSlotTheme mInstance;

	private ConfigureSlotTheme ()
	{
		// Later constructions leave the existing Instance in place, so only the first object
		// becomes the shared one.
		if (mInstance == null) {
			mInstance = this;
		}
	}

	public static ConfigureSlotTheme Instance {
		get {
			return mInstance;
		}
	}

	public static void Destroy (ConfigureSlotTheme configSlotTheme)
	{
		if (configSlotTheme != null && configSlotTheme.Equals (mInstance)) {
			mInstance = null;
		}
	}

	#endregion

}
