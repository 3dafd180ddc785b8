/*
 * Serializable holder classes that group NGUI widget references and a few plain values, so that a
 * prefab's parts can be wired in the Inspector and passed around as one field. They hold no logic;
 * behaviours read and drive them, as AlertDialogItem does when it toggles a ButtonLabel's
 * Button.isEnabled or activates a CustomLabel's label object. Several holders nest others:
 * TeamHeaderData holds TeamLabel, DateTimeLabel and ButtonLabel, and ToggleItem holds
 * HighLightLabel and SpriteTextLabel.
 */
using UnityEngine;
using System;
using GarsaVik.Notifications;
using System.Collections.Generic;

namespace GarsaVik.Asset
{
    /// <summary>
    /// Widgets for one team in TeamHeaderData: a short and a full-name heading, a sub heading, and
    /// background and chevron sprites.
    /// </summary>
    [System.Serializable]
    public class TeamLabel
    {
        public UILabel MainHeading;
        public UILabel MainHeadingWithFullName;
        public UISprite BgSprite;
        public UISprite ChevSprite;
        public UILabel SubHeading;
    }
    /// <summary>
    /// Groups home and away TeamLabel sets with start date and time labels, a join/create
    /// ButtonLabel and two further labels.
    /// </summary>
    [System.Serializable]
    public class TeamHeaderData
    {

        public TeamLabel HomeTeam;
        public TeamLabel AwayTeam;
        public DateTimeLabel GameBeginDate;
        public DateTimeLabel GameBeginTime;
        public ButtonLabel Join_CreateBotton;
        public UILabel AdmID;
        public UILabel EntryFee;


    }
    /// <summary>
    /// Pairs a label with the DateTimeFormat and custom format string stored beside it for filling
    /// that label.
    /// </summary>
    [System.Serializable]
    public class DateTimeLabel
    {
        public UILabel DateTime;
        public DateTimeFormat Format;
        public string CustomFormatString;
    }
    [System.Serializable]
    public class CurrencyLabel
    {
        public UILabel CurrencySymbol;
        public UILabel CurrencyItem;
    }
    /// <summary>
    /// Pairs a button with its caption. AlertDialogItem labels these through FillButton and flips
    /// the Button part's isEnabled during validation, so both fields must be wired on the prefabs
    /// it uses.
    /// </summary>
    [System.Serializable]
    public class ButtonLabel
    {
        public UILabel Label;
        public UIButton Button;
    }

    /// <summary>
    /// Single-label wrapper. AlertDialogItem shows and hides it through CustomLabelItem.gameObject,
    /// so CustomLabelItem must be assigned wherever those branches run.
    /// </summary>
    [System.Serializable]
    public class CustomLabel
    {
        public UILabel CustomLabelItem;
    }

    /// <summary>
    /// Text label, alternate unlimited-text label and sprite, each paired with a highlight variant.
    /// </summary>
    [System.Serializable]
    public class SpriteTextLabel
    {
        public HighLightLabel UnlimitedTxtLabel;
        public HighLightLabel TxtLabel;
        public HighLightSprite Sprite;
    }

    [System.Serializable]
    public class UnLimitedNoofLabel
    {
        public GameObject unlimitedGo;
        public GameObject noofLabel;
    }

    [System.Serializable]
    public class GameModeLabel
    {
        public UILabel text;
        public UISprite PrivateSprite;
        public UISprite PublicSprite;
    }

    [System.Serializable]
    public class AppIcon
    {
        public UI2DSprite Icon1;
        public UI2DSprite Icon2;
    }

    [System.Serializable]
    public class HeaderTypeText
    {
        public UILabel PlaymodeText;
        public UISprite Sprite;
    }

    [System.Serializable]
    public class PlayerCountLabel
    {
        public UILabel CurrPlayerCount;
        public UILabel TotalPlayerCount;
    }
    /// <summary>
    /// A UIToggleItemType stored beside three value slots, one string, one int and one float.
    /// </summary>
    [System.Serializable]
    public class ToggleData
    {
        public UIToggleItemType Type;
        public string StringValue;
        public int IntValue;
        public float FloatValue;
    }

    /// <summary>
    /// Normal label paired with a highlighted counterpart, reused by SpriteTextLabel and
    /// ToggleItem.
    /// </summary>
    [System.Serializable]
    public class HighLightLabel
    {
        public UILabel TxtLabel;
        public UILabel HighLightLabelTxt;
    }

    [System.Serializable]
    public class HighLightSprite
    {
        public UISprite SpriteItem;
        public UISprite HighLightItem;
    }

    /// <summary>
    /// Bundles an NGUI UIToggle with its highlight label, sprite label and UIToggleItem component;
    /// ToggleGroup keeps a list of these.
    /// </summary>
    [System.Serializable]
    public class ToggleItem
    {
        public UIToggle UIToggle;
        public HighLightLabel TxtLabel;
        public SpriteTextLabel SpriteLabel;
        public UIToggleItem ToggleComponent;
    }

    [System.Serializable]
    public class ToggleGroup
    {
        public List<ToggleItem> ToggleGroupItems;
    }

    /// <summary>
    /// Widget references for a purchase package list: text labels, a close button, UIGrid and
    /// UITable parents, and the package variants in packageItem.
    /// </summary>
    [Serializable]
    public sealed class PurchasePackageListAsset
    {
        /// <summary>
        /// The title label.
        /// </summary>
        public CustomLabel _lblTitle;

        /// <summary>
        /// The description label.
        /// </summary>
        public CustomLabel _lblDescription;

        /// <summary>
        /// Balance chip count label.
        /// </summary>
        public CustomLabel _lblChipBalance;

        /// <summary>
        /// Promocode.
        /// </summary>
        public CustomLabel _lblPromocode;

        /// <summary>
        /// Promocode validation label
        /// </summary>
        public CustomLabel _lblPromocodeValidation;

        /// <summary>
        /// Cancel button action.
        /// </summary>
        public ButtonLabel _btnClose;

        /// <summary>
        /// Parent object of the Publish/Unpublish game objects. 
        /// </summary>
        public UIGrid _UIParentGrid;
        public UITable _UIParentTable;

        public PurchasePackageItemAsset packageItem;
    }

    /// <summary>
    /// Three alternative package objects, one for no badge, one for a bonus tag and one for free
    /// chips.
    /// </summary>
    [Serializable]
    public sealed class PurchasePackageItemAsset
    {
        /// <summary>
        /// Package assigned to no badge
        /// </summary>
        public GameObject _DefaultPackage;

        /// <summary>
        /// Package assigned to bonus tag 
        /// </summary>
        public GameObject _BonusPackage;

        /// <summary>
        /// Package assigned to free chips
        /// </summary>
        public GameObject _FreeChipsPackage;
    }

    /// <summary>
    /// Pairs a sprite with a separate LoadingAnim object.
    /// </summary>
    [Serializable]
    public class LazySprite
    {
        public UI2DSprite SpriteItem;
        public GameObject LoadingAnim;
    }

    /// <summary>
    /// References for a pick submission popup: pick and player containers, submit and cancel/clear
    /// buttons, a total bet label, a close button, a background sprite, and alpha tweens named for
    /// submit and cancel.
    /// </summary>
    [System.Serializable]
    public sealed class SubmitPickControls
    {
        public UILabel lblCancel;

        public UIGrid gridPickItems;
        public UITable tablePickItems;

        public UIGrid gridPlayers;

        public UIButton btnSubmitPicks;

        public UIButton btnCancelOrClearPicks;

        public UILabel lblTotalBetAmount;

        public UIButton btnClose;

        public UISprite sprtPopupBg;

        public TweenAlpha tweenAlphaSubmit;

        public TweenAlpha tweenAlphaCancel;
    }

}
