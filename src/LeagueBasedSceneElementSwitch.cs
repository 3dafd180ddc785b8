/*
 * When the scene loads, only the element group matching the user's current sport is turned on.
 * Soccer elements are the fallback for any sport name other than the two constants. Either group
 * may be left unassigned.
 */
using UnityEngine;

public class LeagueBasedSceneElementSwitch :MonoBehaviour
{
    [Header("Mode Swich")]
    public GameObject NFLElements;
    public GameObject SoccerElements;

    void Awake()
    {
        // Both groups are switched off first, so at most one ends up active.
        DisableAllElements();

        // The comparison uses SportsName constants, so a stored sport of "FOOTBALL" selects the
        // NFL group.
        if (SportsName.NFL.Equals(UserProperty.CurrentSportName))
        {
            if (NFLElements != null)
                NFLElements.SetActive(true);
        }
        else if (SportsName.SOCCER.Equals(UserProperty.CurrentSportName))
        {
            if (SoccerElements != null)
                SoccerElements.SetActive(true);
        }
        else{
            if (SoccerElements != null)
                SoccerElements.SetActive(true);
        }
    }

    void DisableAllElements()
    {
        if (NFLElements != null)
            NFLElements.SetActive(false);
        if (SoccerElements != null)
            SoccerElements.SetActive(false);
    }

}
