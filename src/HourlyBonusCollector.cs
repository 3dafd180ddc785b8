/*
 * Shows an hourly bonus control that switches between a collect state and a countdown state. Start
 * reads the bonus info cached on the bonus manager, and ProcessHourlyBonus maps its Status text
 * onto the status field and sets up the UI. Clicking collect sends a request, and its reply goes
 * back through ProcessHourlyBonus. In the RUNNING state a countdown starts; when it expires, its
 * listener feeds a synthetic COLLECT info back in, which enables collection again.
 */
using GarsaVik;
using GarsaVik.BonusRewardService;
using GarsaVik.BroadcastService;
using GarsaVik.Notifications;
using UnityEngine;
using System;


public class HourlyBonusCollector : MonoBehaviour
{

    public UIButton _collect;
    public GameObject _collectState;
    public GameObject _runningState;
    public UILabel _nextTime;


    public CountDownTimer _counterHandler;

    public CasinoLobby _lobby;

    /// <summary>
    /// hbnsInfo holds the info read in Start; hbonusInfo holds the info parsed from the last
    /// collect reply.
    /// </summary>
    HourlyBonusInfo hbnsInfo;
    HourlyBonusInfo hbonusInfo;

     public enum HourlyBonusStatus
    {
        READY,
        RUNNING,
        COLLECT,
        NONE
    }
    //Default status assigned
    HourlyBonusStatus status = HourlyBonusStatus.NONE;

    void Start()
    {
        if (BonusRewardManager.Instance.HourlyBonusInfo != null)
        {
            hbnsInfo = BonusRewardManager.Instance.HourlyBonusInfo;
            ProcessHourlyBonus(hbnsInfo);

        }
    }

    /// <summary>
    /// A Status string matching none of the three names, or a null argument, leaves the previous
    /// status in place and re-applies it; NONE has no case, so it changes nothing on screen.
    /// </summary>
    void ProcessHourlyBonus(HourlyBonusInfo bonusdata)
    {
        if (bonusdata != null)
        {
            if (bonusdata.Status == "READY")
            {
                status = HourlyBonusStatus.READY;
            }
            if (bonusdata.Status == "RUNNING")
            {
                status = HourlyBonusStatus.RUNNING;
            }
            if (bonusdata.Status == "COLLECT")
            {
                status = HourlyBonusStatus.COLLECT;
            }
        }

        switch (status)
        {
            case HourlyBonusStatus.READY:
                if (_collect != null)
                {
                    _collect.isEnabled = true;
                }

                _collectState.SetActive(true);
                _runningState.SetActive(false);

                break;

            case HourlyBonusStatus.RUNNING:
                // Caches the running info back on the manager so that a later Start picks it up.
                BonusRewardManager.Instance.HourlyBonusInfo = bonusdata;
                if (bonusdata != null && bonusdata.ChipsInfo != null && bonusdata.ChipsInfo.Balance != null)
                {
                    // Broadcasts the new chip balance, parsed from the reply's text field.
                    BroadcastManager.BroadcastMessage(BroadcastKeys.HourlyBonus, double.Parse(bonusdata.ChipsInfo.Balance));
                }

                _collectState.SetActive(false);
                _runningState.SetActive(true);
                // Starts the countdown from the full wait in minutes and the server's start time.
                StartTimeCounter(bonusdata.TimeUntilNextBonus, bonusdata.StartTime);

                break;

            case HourlyBonusStatus.COLLECT:
                if (_collect != null)
                {
                    _collect.isEnabled = true;
                }

                _collectState.SetActive(true);
                _runningState.SetActive(false);
                break;
        }
    }

    public void OnClickCollect()
    {
        if (_collect != null)
        {
            // Disabled while the request is in flight so it cannot be sent again; the listener
            // re-enables it for every reply.
            _collect.isEnabled = false;
        }
        HttpRefactoring.AuthRequest collectHourlybonus = CollectBonusRequest.CollectHourlyBonus(CollectResponseListener);
        collectHourlybonus.SendReq();
    }

    void CollectResponseListener(HTTPResponse response)
    {
        if (_collect != null)
        {
            _collect.isEnabled = true;
        }

        switch (response.responseStatus)
        {
            case ResponseStatus.Success:

                // The parsed reply decides the next UI state through the same path that Start
                // uses.
                hbonusInfo = HourlyBonusInfo.JSONtoHourlyBonus(response.responseData);

                ProcessHourlyBonus(hbonusInfo);

                break;
            case ResponseStatus.Fail:

                AlertDialog.Create(response.alertinfo);
                break;
            case ResponseStatus.ServerError:

                // A server error hands off to the view controller with the reply's alert,
                // targeting the slot lobby view.
                ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Redirection_Alert, response.alertinfo, SylaTixtate.SlotLobby.SlotLobbyView);

                break;
        }

        // Hidden after every reply status.
        StatusDialog.Hide();
    }

    /// <summary>
    /// Runs when the countdown ends; COLLECT.ToString() gives "COLLECT", which ProcessHourlyBonus
    /// matches to enable collection.
    /// </summary>
    void CountDowntimerListener()
    {
        HourlyBonusInfo info = new HourlyBonusInfo();
        info.Status = HourlyBonusStatus.COLLECT.ToString();
        ProcessHourlyBonus(info);
    }

    /// <summary>
    /// timeInMin is the full wait and UTCtime is the bonus start as a numeric string. For example,
    /// a 60-minute wait whose start was 600 seconds ago leaves 3600 - 600 = 3000 seconds on the
    /// timer.
    /// </summary>
    void StartTimeCounter ( int timeInMin ,string UTCtime)
    {
        double totalInSec = 0;
        if(!string.IsNullOrEmpty(UTCtime))

        {
            // long.Parse throws on a non-numeric start time; the number is handed to
            // ConvertUTCToLocalTime.
            long res = long.Parse(UTCtime);

            DateTime UTCTime = JalvabexUtils.ConvertUTCToLocalTime(res);

            Double lklocalDifference = DateTime.Now.ToLocalTime().Subtract(UTCTime).TotalSeconds;

            if(lklocalDifference < 0)
            {
                //UTC time is not received from server as expected so we
                // do not take it into account for calculating time remaining for bonus
                totalInSec = timeInMin * 60;
            }
            else
            {

                totalInSec = (timeInMin * 60) - lklocalDifference;
            }
            

            _counterHandler.SetTimer(totalInSec, new CountDownTimer.CountDownTimeExpired(CountDowntimerListener),true);
        }
        else
        {
            // With no start time, the full wait is used, converted to seconds.
            _counterHandler.SetTimer(timeInMin * 60d, new CountDownTimer.CountDownTimeExpired(CountDowntimerListener), true);
        }
    }
}
