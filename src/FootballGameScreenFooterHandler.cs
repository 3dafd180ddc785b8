/// <summary>
/// Copies a PlayEvent's team names, scores, colours, ball possession and match time into the base
/// footer properties. Null input is ignored, any other type is rejected, and Reset zeroes the
/// scores and clock.
/// </summary>
public sealed class FootballGameScreenFooterHandler : AbstractGameScreenFooterHandler
{
	void Start()
    {
        base.Start();
    }
    public override void SetFooter<T>(T footerInfo)
    {
        if (footerInfo == null)
        {
            return;
        }
        // Only PlayEvent is supported. Any other non-null type throws InvalidCastException.
        if (!((System.Object)footerInfo is GarsaVik.GamePlay.PlayEvent))
        {
            throw new System.InvalidCastException();
        }
        else
        {
            GarsaVik.GamePlay.PlayEvent playEvent = (GarsaVik.GamePlay.PlayEvent)(System.Object)footerInfo;
            // Team data is applied only when both teams are present. An empty name or colour
            // string keeps the previous value, while scores are always overwritten.
            if (playEvent.awayTeam != null && playEvent.homeTeam != null)
            {
                if(!string.IsNullOrEmpty(playEvent.awayTeam.ta))
                {
                    this.AwayTeamName = playEvent.AwayTeam.ta;
                }
                if(!string.IsNullOrEmpty(playEvent.homeTeam.ta))
                {
                    this.HomeTeamName = playEvent.homeTeam.ta;
                }
                this.AwayTeamScore = playEvent.awayTeam.score;
                this.HomeTeamScore = playEvent.homeTeam.score;

                if(!string.IsNullOrEmpty(playEvent.awayTeam.TeamSc))
                    this.AwayTeamFlag = playEvent.awayTeam.TeamSc;
                if(!string.IsNullOrEmpty(playEvent.awayTeam.TeamBg))
                    this.AwayTeamFlagBackground = playEvent.awayTeam.TeamBg;
                if(!string.IsNullOrEmpty(playEvent.awayTeam.TeamFc))
                    this.AwayTeamFontColor = playEvent.awayTeam.TeamFc;
                if(!string.IsNullOrEmpty(playEvent.homeTeam.TeamSc))
                    this.HomeTeamFlag = playEvent.homeTeam.TeamSc;
                if(!string.IsNullOrEmpty(playEvent.homeTeam.TeamBg))
                    this.HomeTeamFlagBackground = playEvent.homeTeam.TeamBg;
                if(!string.IsNullOrEmpty(playEvent.homeTeam.TeamFc))
                    this.HomeTeamFontColor = playEvent.homeTeam.TeamFc;

                // Possession is matched by comparing pos with each team's ta. A pos that matches
                // neither team clears both flags.
                if(!string.IsNullOrEmpty(playEvent.pos))
                {
                    AwayTeamBallPosition = playEvent.pos.Equals(playEvent.awayTeam.ta);
                    HomeTeamBallPosition = playEvent.pos.Equals(playEvent.homeTeam.ta);
                }
            }
            // The match time is set even when team data is missing.
            this.GameTime = playEvent.matchInfo;
        }
    }
    
    public override void Reset()
    {
        this.AwayTeamScore = 0;
        this.HomeTeamScore = 0;
        // Reset leaves names, flags and possession as they are.
        this.GameTime = "00:00";
    }
}
