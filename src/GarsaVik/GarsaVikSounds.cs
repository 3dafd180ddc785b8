/*
 * Maps short event codes to audio resource paths for playback. Get is the only logic: a switch
 * over the public code constants that returns one of four private paths. Null input, an unknown
 * code, or any code without a sound gives an empty string.
 */
using UnityEngine;

namespace GarsaVik
{
	public sealed class GarsaVikSounds
	{
        private const string AUDIO_MAKE_YOUR_PICKS = "MakeYourPicks/vo_pickit_line_10";
        private const string AUDIO_END_OF_QUARTER = "EndOfQuarterCrowdSound/sfx_pickit_end_of_quarter";
        private const string AUDIO_COIN = "BuyChips/sfx_pickit_buy_chips";
        private const string AUDIO_INTRO = "Achivement/sfx_pickit_intro_stings_01_horns_timpani_B_2";

        public const string TIME_OUT = "TOUT";
        public const string PENALTY = "PEN";
        public const string TWO_MIN_WARNING = "TWOMIN";
        public const string PERIOD_END = "PE";
        public const string POINT_ATTEMPT = "PAT";
        public const string PUNT_RETURN = "PR";
        public const string KICK_RETURN = "KR";
        public const string PERIOD_START = "PS";
        public const string EVENT_START = "ES";
        public const string MARKETING = "MAR";
        public const string ACHIVEMENT = "ACHV";
        public const string FREEZE = "FRZ";
        public const string COIN = "COIN";
        public const string MAKE_YOUR_PICKS = "MYP";

		/// <summary>
		/// Returns string.Empty for null. Only PE, ACHV, MYP and COIN resolve to a path. For
		/// example, Get("PE") yields the end-of-quarter path, while Get("TOUT") yields "".
		/// </summary>
		public static string Get(string key)
		{
			string result = string.Empty;

			if (key == null)
			{
				return result;
			}
			
			switch (key)
			{
			// Cases that only break leave result empty, exactly like an unmatched code. To give
			// one of them a sound, assign result here.
			case TIME_OUT:
				break;
			case PENALTY:
				break;
			case TWO_MIN_WARNING:
				break;			
			case PERIOD_END:
				result = AUDIO_END_OF_QUARTER;
				break;
			case POINT_ATTEMPT:
				break;
			case PUNT_RETURN:
				break;
			case KICK_RETURN:
				break;
			case PERIOD_START:
				break;
			case EVENT_START:
				break;
			case MARKETING:
				break;
			case ACHIVEMENT:
				result = AUDIO_INTRO;
				break;
			case MAKE_YOUR_PICKS:
				result = AUDIO_MAKE_YOUR_PICKS;
				break;
			case FREEZE:
				break;
			case COIN:
				result = AUDIO_COIN;
				break;
			}

			return result;
		}
	}
}
