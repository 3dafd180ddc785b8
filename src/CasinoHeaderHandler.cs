/*
 * Gives the casino game header a home or back click that does nothing.
 */
using GarsaVik.Casino.Header;
using GarsaVik.BroadcastService;

public class CasinoHeaderHandler : AbstractGameHeaderHandler
{

    public override void OnClickHomeOrBack()
    {

    }

}
