/*
 * Copies a PlayEvent's team names, scores, flag strings and game clock into the footer properties
 * inherited from AbstractGameScreenFooterHandler. Reset clears only the scores and the clock.
 */
using UnityEngine;
using GarsaVik.GamePlay;

/// <summary>
/// This class is added to the both Season and Live Game Screen Footer Objects.
/// </summary>
public sealed class GameScreenFooterHandler : AbstractGameScreenFooterHandler
{
	#region MonoBehaviour Methods
	/// <summary>
	/// Forwards to the base Start so the base initialisation still runs for this sealed footer.
	/// </summary>
	void Start()
	{
		base.Start();
	}
	#endregion

	public override void SetFooter<T>(T footerInfo)
	{
		// Verify the parameter
		// Null Check
		if (footerInfo == null)
		{
			// A null footerInfo leaves every footer property unchanged.
			return;
		}

		// RunTime Type Checking
		if (!(footerInfo is PlayEvent))
		{
			// Any type that is not a PlayEvent (or derived from it) is rejected with
			// InvalidCastException rather than ignored, so callers must pass a PlayEvent.
			throw new System.InvalidCastException();
		}

		PlayEvent footerData = footerInfo as PlayEvent;
        // Footer Objects to Set
        if (footerData.awayTeam != null && footerData.homeTeam != null)
        {
            // Names and flag strings are overwritten only when non-empty, so an empty value keeps
            // what the footer showed before; the scores below are copied unconditionally once both
            // teams exist.
            if (!string.IsNullOrEmpty(footerData.awayTeam.ta))
            {
                AwayTeamName = footerData.AwayTeam.ta;
            }
            if (!string.IsNullOrEmpty(footerData.homeTeam.ta))
            {
                HomeTeamName = footerData.homeTeam.ta;
            }

            AwayTeamScore = footerData.awayTeam.score;
            HomeTeamScore = footerData.homeTeam.score;

            if (!string.IsNullOrEmpty(footerData.awayTeam.TeamSc))
            {
                AwayTeamFlag = footerData.awayTeam.TeamSc;
            }
            if (!string.IsNullOrEmpty(footerData.awayTeam.TeamBg))
            {
                AwayTeamFlagBackground = footerData.awayTeam.TeamBg;
            }
            if (!string.IsNullOrEmpty(footerData.awayTeam.TeamFc))
            {
                AwayTeamFontColor = footerData.awayTeam.TeamFc;
            }


            if (!string.IsNullOrEmpty(footerData.homeTeam.TeamSc))
            {
                HomeTeamFlag = footerData.homeTeam.TeamSc;
            }
            if (!string.IsNullOrEmpty(footerData.homeTeam.TeamBg))
            {
                HomeTeamFlagBackground = footerData.homeTeam.TeamBg;
            }
            if (!string.IsNullOrEmpty(footerData.homeTeam.TeamFc))
            {
                HomeTeamFontColor = footerData.homeTeam.TeamFc;
            }
        }

        // Game Time = Score
        GameTime = footerData.gtm.ToString("00") + ":" + footerData.gts.ToString("00");
	}

	/// <summary>
	/// Team names, flags and colours are left in place; only the scores and clock return to zero.
	/// </summary>
	public override void Reset()
	{
		AwayTeamScore = 0;
		HomeTeamScore = 0;
		// Same two-digit padded form that SetFooter builds from gtm and gts, where for example 5
		// and 7 give "05:07".
		GameTime = "00:00";
	}
}
