/*
 * Shows one match band as a selectable team button. SetAsset looks through its data list for a
 * SpotLightBand, which sets the away-vs-home label and gives the button the band's UserGameID, and
 * for an IBonusPickTournamentSelect handler. A click highlights the item and passes the band and
 * this object to the handler; it does nothing until both have been set.
 */
using UnityEngine;
using GarsaVik;
using GarsaVik.Asset;
using GarsaVik.GamePlay;

public class BonusPickTournamentItem : AssetParser 
{
	

	public UILabel _TeamLable;
	public GameObject _highlight;
	public UIButton _Button;
	
	
	private IBonusPickTournamentSelect handler;
	private SpotLightBand bandInfo;


	#region implemented abstract members of AssetParser

	public override void SetData (MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{

	
	}
	public override void SetAsset<T> (T target, params object[] dataList)
	{
		if (dataList != null)
		{
			for (int i = 0 ; i < dataList.Length ; i++)
			{
				object obj = null;
				if(dataList[i] != null)
				{
					obj = dataList[i];
				}
				else
				{
					continue;
				}
				// Entries are matched by type, so their order does not matter, and a later band or
				// handler overrides an earlier one.
				if(obj is SpotLightBand)
				{
					bandInfo = obj as SpotLightBand;
					if(_TeamLable!= null && bandInfo != null && bandInfo.AwayTeam != null && bandInfo.HomeTeam != null)
					{
						_TeamLable.text = bandInfo.AwayTeam.TeamAbbr + " Vs " + bandInfo.HomeTeam.TeamAbbr;
					}
				}
				if (obj is IBonusPickTournamentSelect)
				{
					handler = obj as IBonusPickTournamentSelect;
				}
				
			}
		}
		if (_Button != null && bandInfo != null)
		{
			_Button.SetButtonInfo(bandInfo.UserGameID);
		}
		
		
		
	}

	public override void Reset ()
	{


	}

	public override void DeInit ()
	{

	}

	#endregion
	public void OnTeamBtnClick()
	{
		if (handler != null && bandInfo != null)
		{
			SetEnbled(true);
			handler.OnTeamBtnClick(bandInfo, gameObject);
		}
	}
	public void SetEnbled(bool state)
	{
		if (_highlight != null)
		{
			_highlight.SetActive(state);
		}

	}
}
