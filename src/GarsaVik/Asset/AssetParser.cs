/*
 * Provides a MonoBehaviour base class whose virtual Fill methods copy game data into UI
 * components: teams, dates, currency amounts, player counts and game modes. Subclasses must supply
 * SetData, Reset and DeInit. Callers pass data in through SetAsset, which unpacks its argument
 * list into the older SetData hook, and the subclass then calls the Fill helpers to write labels,
 * colors and sprite visibility. Most helpers check each optional part of a component for null
 * before writing, so a prefab may leave unused labels unassigned. FillTeamHeaderData is built from
 * FillTeamLabel and FillDateTime, so changes to those two also change team headers.
 */
namespace GarsaVik.Asset
{
    using GarsaVik.GameData;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Generic Class to parse Asset and fill needed Values
    /// </summary>
    public abstract class AssetParser : MonoBehaviour
    {
        #region Abstract Methods
        /// <summary>
        /// SetAsset forwards every call to this method, so each subclass must still override it
        /// even though it is marked obsolete.
        /// </summary>
        [System.Obsolete("use SetAsset instead")]
        public abstract void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null);

        /// <summary>
        /// call it when you don't want to use the asset
        /// </summary>
        public abstract void Reset();

        /// <summary>
        /// call it when parent class object will be destoyed
        /// </summary>
        public abstract void DeInit();
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the asset.
        /// </summary>
        /// <param name="target">Target.</param>
        /// <param name="dataList">This parameter will accept the variable length arguements.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public virtual void SetAsset<T>(T target, params object[] dataList )
        {
            // At most three data items are forwarded; missing ones become null and any beyond the
            // third are dropped. For example, SetAsset(x, a, b) becomes SetData(x, a, b, null).
            // The `as` cast passes null when T is not a MonoBehaviour.
            SetData(target as MonoBehaviour, dataList.Length > 0 ? dataList[0] : null, dataList.Length > 1 ? dataList[1] : null, dataList.Length > 2 ? dataList[2] : null);
        }

        /// <summary>
        /// Fills the user play mode sprite.
        /// </summary>
        /// <param name="components">Components.</param>
        /// <param name="mode">Mode.</param>
        public virtual void FillUserPlayModeSprite(List<UserPlayModeSprite> components, UserPlayMode mode)
        {
            // Each item is shown or hidden on its own, so every item whose Mode matches stays
            // visible and all others are deactivated. An empty list changes nothing.
            foreach (UserPlayModeSprite item in components)
            {
                if (item.Mode == mode)
                {
                    item.UISpriteGO.SetActive(true);
                }
                else
                {
                    item.UISpriteGO.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Fills the team label.
        /// </summary>
        /// <param name="component">Component.</param>
        /// <param name="team">Team.</param>
        public virtual void FillTeamLabel(TeamLabel component, Team team)
        {
            // A missing component or team makes the whole call a no-op, which lets
            // FillTeamHeaderData skip either side.
            if (component == null || team == null)
            {
                return;
            }

            // The background and secondary colors are applied only when their hex strings are
            // non-empty, so an empty value keeps the sprite's current color.
            if (team.TeamBg != null && team.TeamBg.Length > 0 && component.BgSprite != null) {
                component.BgSprite.color = PickitUtils.HexToColor(team.TeamBg);
            }
            if (team.TeamSc != null && team.TeamSc.Length > 0 && component.ChevSprite != null) {
                component.ChevSprite.color = PickitUtils.HexToColor(team.TeamSc);
            }

            // MainHeading takes priority. The full-name heading is used only when MainHeading is
            // unassigned, and it receives the abbreviation with its color left unchanged.
            if (component.MainHeading != null)
            {
                component.MainHeading.text = team.TeamAbbr;
                // The heading color comes from TeamFc, which is not checked for emptiness the way
                // the two colors above are.
                component.MainHeading.color = PickitUtils.HexToColor(team.TeamFc);
            }
            else if(component.MainHeadingWithFullName != null)
            {
                component.MainHeadingWithFullName.text = team.TeamAbbr;
            }

            if (component.SubHeading != null)
            {
				// The sub-heading shows the team location and uses the same TeamFc color as the
				// main heading.
				component.SubHeading.text = team.TeamLocation;
				component.SubHeading.color = PickitUtils.HexToColor(team.TeamFc);
            }
        }

        /// <summary>
        /// Fills the date time.
        /// </summary>
        /// <param name="component">Component.</param>
        /// <param name="datetime">Datetime.</param>
        public virtual void FillDateTime(DateTimeLabel component, DateTime datetime, string prefix = null)
        {
            // Only the inner text label is tested; nothing is written when it is unassigned.
            if (component.DateTime == null)
            {
                return;
            }

            // The label's own Format chooses the pattern. In every case the formatted date is
            // upper-cased, but the prefix is prepended exactly as given. Month and day names
            // follow the current culture.
            switch (component.Format)
            {
                case DateTimeFormat.Game_Start:
                    if(!string.IsNullOrEmpty(prefix))
                    {
                        // This pattern gives the abbreviated month, a two-digit day, a four-digit
                        // year, and a 12-hour time with its AM/PM marker.
                        component.DateTime.text = prefix + datetime.ToString("MMM dd, yyyy hh:mm tt").ToUpper();
                    }
                    else
                    {
                        component.DateTime.text = datetime.ToString("MMM dd, yyyy hh:mm tt").ToUpper();
                    }

                    break;
                case DateTimeFormat.DateOnly:
                    if(!string.IsNullOrEmpty(prefix))
                    {
                        component.DateTime.text = prefix+datetime.ToString("MMM dd,yyyy").ToUpper();
                    }
                    else
                    {
                        component.DateTime.text = datetime.ToString("MMM dd,yyyy").ToUpper();
                    }
					break;
                case DateTimeFormat.TimeOnly:
                    // The zone text is the local standard-time name. It is not chosen from the
                    // datetime's own kind or from daylight saving, so it stays the same all year.
                    System.TimeZone localZone = System.TimeZone.CurrentTimeZone;
                    
                    string zone = localZone.StandardName;

                    if (!string.IsNullOrEmpty(prefix))
                    {
                        // The time and zone are joined with a slash and upper-cased together,
                        // giving text shaped like "07:30 PM/" followed by the zone name.
                        component.DateTime.text = prefix + ((datetime.ToString("hh:mm tt")) + "/" + zone).ToUpper();
                    }
                    else
                    {
                        component.DateTime.text = ((datetime.ToString("hh:mm tt")) + "/" + zone).ToUpper();
                    }
                    break;
                case DateTimeFormat.DayMonth:
                    if(!string.IsNullOrEmpty(prefix))
                    {
                        component.DateTime.text = prefix+datetime.ToString("ddd MMM dd,yyyy").ToUpper();
                    }
                    else
                    {
                        component.DateTime.text = datetime.ToString("ddd MMM dd,yyyy").ToUpper();
                    }
					break;
                // This case builds a custom local pattern, not a standard one. The quoted '/'
                // inserts a literal slash after the year, then come a space, the 12-hour time, and
                // the local standard zone name.
                case DateTimeFormat.RF1123StandardUTC:
                    TimeZone localZone1 = TimeZone.CurrentTimeZone;
                    
                    string zone1 = localZone1.StandardName;

                    if (!string.IsNullOrEmpty(prefix))
                    {
                        component.DateTime.text = prefix+ (datetime.ToString("ddd,MMM dd,yyyy'/' hh:mm tt")+" "+zone1).ToUpper();
                    }
                    else
                    {
                        component.DateTime.text = (datetime.ToString("ddd,MMM dd,yyyy'/' hh:mm tt")+" "+zone1).ToUpper();
                    }

					break;
                // Custom uses the pattern stored on the component. If that string is null or
                // empty, .NET falls back to its general date-time format.
                case DateTimeFormat.Custom:
                    if(!string.IsNullOrEmpty(prefix))
                    {
                        component.DateTime.text = prefix+datetime.ToString(component.CustomFormatString).ToUpper();
                    }
                    else
                    {
                        component.DateTime.text = datetime.ToString(component.CustomFormatString).ToUpper();
                    }
					break;
                // Any other format value leaves the label text as it was.
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills the button.
        /// </summary>
        /// <param name="component">Component.</param>
        /// <param name="buttonText">Button text.</param>
        /// <param name="buttonAction">Button action.</param>
        public virtual void FillButton(ButtonLabel component, string buttonText, EventDelegate buttonAction = null)
        {
            // A null component is ignored. The label and the button are then handled
            // independently, so either part may be missing.
            if (component == null)
            {
                return;
            }

            if (component.Label != null)
            {
                component.Label.text = buttonText;
            }

            if(buttonAction != null && component.Button != null)
            {
                // The delegate is attached only when both the action and the button exist. A null
                // action leaves the button's existing onClick handlers as they are.
                buttonAction.AttachTo(component.Button.onClick);
            }
        }

        /// <summary>
        /// Fills the custom label.
        /// </summary>
        /// <param name="component">Component.</param>
        /// <param name="text">Text.</param>
        /// <param name="casing">Casing.</param>
        public virtual void FillCustomLabel(CustomLabel component, string text, LabelCasing casing = LabelCasing.Upper)
        {
            // Only the inner label is tested for null; the component itself is assumed to be
            // assigned.
            if (component.CustomLabelItem == null)
            {
                return;
            }

            // Casing defaults to Upper when the caller omits it. Values not listed leave the text
            // unchanged.
            switch (casing)
            {
                case LabelCasing.Upper:
                    component.CustomLabelItem.text = text.ToUpper();
                    break;
                case LabelCasing.None:
                    component.CustomLabelItem.text = text;
                    break;
                case LabelCasing.Lower:
                    component.CustomLabelItem.text = text.ToLower();
                    break;
                case LabelCasing.TitleCase:
                    // Title casing is delegated to the ToTitleCase string extension.
                    component.CustomLabelItem.text = text.ToTitleCase();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills the player count label.
        /// </summary>
        /// <param name="component">Component.</param>
        /// <param name="CurrPlayers">Curr players.</param>
        /// <param name="TotalPlayers">Total players.</param>
        public virtual void FillPlayerCountLabel(PlayerCountLabel component, int CurrPlayers, int TotalPlayers)
        {
            // Each count label is optional and written on its own. For example, 3 and 10 produce
            // "3" and "10" with no padding or separator.
            if (component.CurrPlayerCount != null)
            {
                component.CurrPlayerCount.text = CurrPlayers.ToString();
            }

            if (component.TotalPlayerCount != null)
            {
                component.TotalPlayerCount.text = TotalPlayers.ToString();
            }
        }

        /// <summary>
        /// Fills the currency label.
        /// </summary>
        /// <param name="component">Component.</param>
        /// <param name="CurrencySymbol">Currency symbol.</param>
        /// <param name="Value">Value.</param>
        public virtual void FillCurrencyLabel(CurrencyLabel component, string CurrencySymbol, double Value, bool isEntryfee = false)
        {
            // CurrencyItem is required; without it neither label is touched, not even the symbol
            // label.
            if (component.CurrencyItem == null)
            {
                return;
            }

            // A free entry fee is recognised only when isEntryfee is set and Value is exactly
            // zero. The localized free text then replaces the amount, and the symbol label keeps
            // its old text.
            if (isEntryfee && Value == 0.0)
            {
                component.CurrencyItem.text = Localization.Get("ACTIVE_GAMES_FANTANSY_POPUP_FREE");
            }
            else if (component.CurrencySymbol != null)
            {
                // With a separate symbol label, the symbol and the metric-formatted amount go into
                // two labels.
                component.CurrencySymbol.text = CurrencySymbol;
                if (component.CurrencyItem != null)
                {
                    component.CurrencyItem.text = PickitUtils.ConvertLargeNumberToMetrics(Value);
                }
            }
            else
            {
                // Without a symbol label, the symbol is placed directly before the formatted
                // amount in the one label.
                component.CurrencyItem.text = CurrencySymbol + PickitUtils.ConvertLargeNumberToMetrics(Value);
            }
        }

        /// <summary>
        /// Fills the sprite text label.
        /// </summary>
        /// <param name="component">Component.</param>
        /// <param name="pCount">P count.</param>
        /// <param name="text">Text.</param>
        /// <param name="spriteName">Sprite name.</param>
        /// <param name="sprite">Sprite.</param>
        public virtual void FillSpriteTextLabel(SpriteTextLabel component, int pCount, string text = "", string spriteName = "", Texture sprite = null)
        {
            // A negative count means unlimited: the sprite and highlight are enabled, both
            // unlimited labels show the localized text, and the numeric labels are hidden. Zero or
            // any positive count takes the other branch, so 0 displays as "0".
            if (pCount < 0)
            {
                if (component.Sprite.SpriteItem != null)
                {
                    component.Sprite.SpriteItem.enabled = true;
                }

                if (component.Sprite.HighLightItem != null)
                {
                    component.Sprite.HighLightItem.enabled = true;
                }

                if (component.UnlimitedTxtLabel.HighLightLabelTxt != null)
                {
					component.UnlimitedTxtLabel.HighLightLabelTxt.enabled = true;
					component.UnlimitedTxtLabel.HighLightLabelTxt.text = Localization.Get("COMMON_LABEL_UNLIMITED");
                }

                if (component.UnlimitedTxtLabel.TxtLabel != null)
                {
					component.UnlimitedTxtLabel.TxtLabel.enabled = true;
					component.UnlimitedTxtLabel.TxtLabel.text = Localization.Get("COMMON_LABEL_UNLIMITED");
                }

                if (component.TxtLabel.HighLightLabelTxt != null)
                {
					component.TxtLabel.HighLightLabelTxt.enabled = false;
                }

                if (component.TxtLabel.TxtLabel != null)
                {
					component.TxtLabel.TxtLabel.enabled = false;
                }
            }
            else
            {
                // This branch mirrors the unlimited one. The sprite and unlimited labels are
                // turned off, and the count is written into both numeric labels.
                if (component.Sprite.SpriteItem != null)
                {
                    component.Sprite.SpriteItem.enabled = false;
                }

                if (component.Sprite.HighLightItem != null)
                {
                    component.Sprite.HighLightItem.enabled = false;
					
                }

                if (component.UnlimitedTxtLabel.HighLightLabelTxt != null)
                {
					component.UnlimitedTxtLabel.HighLightLabelTxt.enabled = false;
                }

                if (component.UnlimitedTxtLabel.TxtLabel != null)
                {
					component.UnlimitedTxtLabel.TxtLabel.enabled = false;
                }

                if (component.TxtLabel.HighLightLabelTxt != null)
                {
					component.TxtLabel.HighLightLabelTxt.enabled = true;
					component.TxtLabel.HighLightLabelTxt.text = pCount.ToString();
                }

                if (component.TxtLabel.TxtLabel != null)
                {
					component.TxtLabel.TxtLabel.enabled = true;
					component.TxtLabel.TxtLabel.text = pCount.ToString();
                }
            }
        }

        /// <summary>
        /// Fills the team header data.
        /// </summary>
        /// <param name="component">Component.</param>
        /// <param name="HomeTeam">Home team.</param>
        /// <param name="AwayTeam">Away team.</param>
        public virtual void FillTeamHeaderData(TeamHeaderData component, Team HomeTeam, Team AwayTeam, DateTime DateTimeItem)
        {
            // Each side goes through FillTeamLabel, so a null team leaves that side's labels
            // untouched.
            FillTeamLabel(component.HomeTeam, HomeTeam);
            FillTeamLabel(component.AwayTeam, AwayTeam);

            // The same instant goes to two labels. Each label's Format decides what it shows, and
            // no prefix is passed.
            this.FillDateTime(component.GameBeginDate, DateTimeItem);
            this.FillDateTime(component.GameBeginTime, DateTimeItem);
        }

        /// <summary>
        /// Fills the team header data.
        /// </summary>
        /// <param name="component">Component.</param>
        /// <param name="HomeTeam">Home team.</param>
        /// <param name="AwayTeam">Away team.</param>
        public virtual void FillTeamHeaderData(TeamHeaderData component, Team HomeTeam, Team AwayTeam)
        {
            // This overload fills only the two team labels and leaves any date and time labels as
            // they were.
            FillTeamLabel(component.HomeTeam, HomeTeam);
            FillTeamLabel(component.AwayTeam, AwayTeam);
        }

        /// <summary>
        /// Fills the game mode.
        /// </summary>
        /// <param name="component">Component.</param>
        /// <param name="text">Text.</param>
        public virtual void FillGameMode(GameModeLabel component, string text)
        {
            // The mode codes are compared exactly and case-sensitively. Any string other than
            // "PRI" or "PUB" leaves the text and both sprites unchanged.
            if (text.Equals("PRI"))
            {
                if (component.text != null)
                {
                    // A private game shows the localized private label and enables only the
                    // private sprite.
                    component.text.text = Localization.Get("COMMON_LABEL_PRIVATE");
                }

                if(component.PrivateSprite != null)
                {
                    component.PrivateSprite.enabled = true;
                }

                if(component.PublicSprite != null)
                {
                    component.PublicSprite.enabled = false;
                }
            }
            else if (text.Equals("PUB"))
            {
                if (component.text != null)
                {
                    // A public game shows the localized public label and enables only the public
                    // sprite.
                    component.text.text = Localization.Get("COMMON_LABEL_PUBLIC");
                }

                if(component.PublicSprite != null)
                {
                    component.PublicSprite.enabled = true;
                }

                if(component.PrivateSprite != null)
                {
                    component.PrivateSprite.enabled = false;
                }
            }
        }


		/// <summary>
		/// Filling UI CheckBox 1
		/// This method will fill the values in Checkbox along with the Listener attachment.
		/// </summary>
		/// <param name="component">Component.</param>
		/// <param name="ToggleData">Toggle data.</param>
		/// <param name="isUnlimited">If set to <c>true</c> is unlimited.</param>
		public virtual void FillUiToggleLabel(ToggleItem component, ToggleData ToggleData, bool isUnlimited)
		{
			
		}


		public virtual void FillAddChipsPackage(GarsaVik.AddChips.AddChipsPackage componet , GarsaVik.AddChips.AddChipsPackage acRes, EventDelegate evntDelCB, int index){
				
		}



        public virtual void FillLazzySprite(LazySprite component, string url)
        {

        }


        #endregion
    }
}
