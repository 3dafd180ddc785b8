/*
 * Fills one row of the past tournaments list from a UserGame and forwards the row's view button to
 * a handler. SetAsset takes the handler from the target, then walks the data items in order. A
 * UserGame sets the labels, button state and chip icon, and an item implementing
 * IAbstractPastTournamentMenuItem replaces the handler, so the last such item wins. OnViewBtnClick
 * passes the stored UserGame back to that handler.
 */
using GarsaVik;
using System;

using UnityEngine;
using SimpleJSON;
using GarsaVik.Asset;
using GarsaVik.GameData;

public class PastTournamentListItem : AssetParser
{

    /// <summary>
    /// Widgets of the row; each label is updated only when it is assigned.
    /// </summary>
    [Serializable]
    public class PastTournamentItem
    {
        public DateTimeLabel _date;
        public DateTimeLabel _Time;
        public UILabel _leftTeamName;
        public UILabel _rightTeamName;
        public UISprite _leftTeamColor;
        public UISprite _rightTeamColor;
        public UILabel _gameName;
        public UILabel _prizePool;
        public UILabel _score;
        public UILabel _currencySymbol;
        public UILabel _viewText;
        public UIButton _viewBtn;
        public UnityEngine.GameObject _PrizePoolChipIcon;
    }

    public PastTournamentItem _Item = null;

    /// <summary>
    /// The last UserGame given to SetAsset; OnViewBtnClick sends it to the handler.
    /// </summary>
    UserGame mItem = null;

    IAbstractPastTournamentMenuItem handler;

    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {

    }

    /// <summary>
    /// Null entries in dataList are skipped. A later call with a new UserGame overwrites the
    /// earlier labels and the stored game.
    /// </summary>
    public override void SetAsset<T>(T target, params object[] dataList)
    {
        if (target != null && target is IAbstractPastTournamentMenuItem)
        {
            handler = target as IAbstractPastTournamentMenuItem;
        }

        if (dataList != null)
        {
            for (int i = 0; i < dataList.Length; i++)
            {
                object item = null;
                if (dataList[i] == null)
                {
                    continue;
                }

                item = dataList[i];

                //Fill UI data
                if (item is UserGame)
                {
                    mItem = item as UserGame;

                    if (_Item != null)
                    {
                        if (_Item._gameName != null)
                            _Item._gameName.text = mItem.Gn;

                        if (_Item._prizePool != null)
                        {
                            // An empty or null prize shows as 0.00 instead of a blank label.
                            if (string.IsNullOrEmpty(mItem.Prize))
                                _Item._prizePool.text = "0.00";
                            else
                                _Item._prizePool.text = mItem.Prize;
                        }
                        if (_Item._score != null)
                            _Item._score.text = PickitUtils.ConvertWesternFormat(mItem.Score);

                        if (_Item._currencySymbol != null)
                            _Item._currencySymbol.text = mItem.Cs;

                        // COMP enables the view button. CNCL and WTD show their localized label
                        // and disable it. Any other status leaves the text and button as they
                        // were.
                        if (_Item._viewText != null && !string.IsNullOrEmpty(mItem.Status))
                        {
                            if (mItem.Status.Equals("COMP"))
                            {
                                _Item._viewText.text = Localization.Get("COMMON_BUTTON_VIEW");
                                _Item._viewBtn.isEnabled = true;
                            }
                            if (mItem.Status.Equals("CNCL"))
                            {
                                _Item._viewText.text = Localization.Get("COMMON_LABEL_CANCELLED");
                                _Item._viewBtn.isEnabled = false;
                            }
                            if (mItem.Status.Equals("WTD"))
                            {
                                _Item._viewText.text = Localization.Get("COMMON_LABEL_WITHDRAWN");
                                _Item._viewBtn.isEnabled = false;
                            }
                        }

                        if (_Item._PrizePoolChipIcon != null)
                        {
                            // The chip icon is shown in every play mode except RMG.
                            _Item._PrizePoolChipIcon.SetActive((UserProperty.CurUserPlayMode == UserPlayMode.RMG ? false : true));
                        }
                    }
                }

                if (item is IAbstractPastTournamentMenuItem)
                {
                    handler = item as IAbstractPastTournamentMenuItem;
                }
            }
        }
    }

    public override void Reset()
    {

    }

    public override void DeInit()
    {

    }

    /// <summary>
    /// Does nothing until both a handler and a UserGame have been set.
    /// </summary>
    public void OnViewBtnClick()
    {
        if (handler != null && mItem != null)
        {
            handler.OnViewBtnClick(mItem);
        }
    }
}
