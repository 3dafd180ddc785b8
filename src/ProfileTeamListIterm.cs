/*
 * Shows one row of the paged team list with the team location. Its button is bound to
 * Profile.SetFavTeamOnSports with the team and this row's highlight object.
 */
using UnityEngine;
using SFSAbstract;
using GarsaVik.Asset;

public class ProfileTeamListIterm : AssetParser {

	public CustomLabel _FavTeamName; 
	public UIButton _SelectFavTeamButton;

	public GameObject _Highlite; 

	private GarsaVik.UserProfileInfo.UserTeam userTeam;

	public override  void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{

	}
	public override void SetAsset<T>(T target,params object[] dataList)
	{
		if(dataList != null)
		{
			// The team and Profile are both looked up in dataList, not in target; when several
			// entries match, the last one wins.
			GarsaVik.UserProfileInfo.UserTeam favTeamList = null;
			Profile _Profile = null;

            
                
			for(int i=0; i < dataList.Length ; i++)
			{
                object itermData = null;
				if (dataList[i] == null)
				{
                    
                    continue;
				}
				
				itermData = dataList[i];


				
				
				if (itermData is  GarsaVik.UserProfileInfo.UserTeam) {
					favTeamList = itermData as GarsaVik.UserProfileInfo.UserTeam;
				}
				
				if (itermData is Profile) {
					_Profile = itermData  as Profile;
				}	
				
			}

			if (favTeamList != null && _FavTeamName != null && ! string.IsNullOrEmpty (favTeamList.Location)) {
				FillCustomLabel (_FavTeamName, favTeamList.Location,LabelCasing.Upper);
               
			}

            // Binds even when no team was found; the team parameter is then null and
            // SetFavTeamOnSports ignores the click.
            if (_Profile != null  && _SelectFavTeamButton != null) {

                EventDelegate onClickFavTeamHandler = new EventDelegate (_Profile, "SetFavTeamOnSports");
                onClickFavTeamHandler.parameters [0].value = favTeamList;
                onClickFavTeamHandler.parameters [1].value = _Highlite;
                onClickFavTeamHandler.AttachTo (_SelectFavTeamButton.onClick);
            }
		}
	}

	public override void DeInit()
	{

	}
	public override void Reset()
	{

	}

}
