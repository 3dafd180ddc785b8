/*
 * Shows one row of the favorite-sports list: the sport name, the current favorite team and the
 * sport image. Its button is bound to Profile.ShowTeamList with the sport's GameId.
 * SetFavoritesSportsList fills it first with a FavoritesTeamList, and it is filled again with a
 * UserTeam when a new favorite is saved.
 */
using UnityEngine;
using SFSAbstract;
using GarsaVik.Asset;

public class ProfileFavoritesIterm : AssetParser {

    /// <summary>
    /// Set from GameId when the button is bound; SetFavTeamListener matches it against the selected
    /// sport.
    /// </summary>
    public string SportsID; 
	public CustomLabel _SportsName;
	public CustomLabel _FavTeamName; 
	public LazyLoader _ImageLoader;
	public UIButton _SelectFavTeamButton;

	private GarsaVik.UserProfileInfo.FavoritesTeamList favTeamList;
	private Profile _Profile;



	public override  void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
	{

	}
	public override void SetAsset<T>(T target,params object[] dataList)
	{
		if(dataList != null)
		{

			for(int i=0; i < dataList.Length ; i++)
			{
				object itermData = null;
				if (dataList[i] == null)
					continue;
				
				itermData = dataList[i];
				
				
				// _Profile is taken from target only when target is a Profile; otherwise it keeps
				// its earlier value.
				if (target != null && target is Profile) {
					_Profile = target as Profile;
				}

				
				if (itermData is GarsaVik.UserProfileInfo.FavoritesTeamList) {
					favTeamList = itermData as GarsaVik.UserProfileInfo.FavoritesTeamList;
					if (_SportsName != null && !string.IsNullOrEmpty (favTeamList.SportsName)) {

						FillCustomLabel (_SportsName, favTeamList.SportsName,LabelCasing.Upper);
					}
					if (_FavTeamName != null && favTeamList.FavTeam != null  && !string.IsNullOrEmpty (favTeamList.FavTeam.Location)) {
						FillCustomLabel (_FavTeamName, favTeamList.FavTeam.Location,LabelCasing.Upper);
					}
                    

					if (_ImageLoader != null && !string.IsNullOrEmpty (favTeamList.ImageURL)) {
						_ImageLoader.SetAsset (_Profile, favTeamList.ImageURL);
					}

					if (_SelectFavTeamButton != null && favTeamList.GameId != null) {
                        SportsID = favTeamList.GameId; 
						// Binds by method name, with the GameId as the single parameter.
						EventDelegate onClickFavTeamHandler = new EventDelegate (_Profile, "ShowTeamList");
						if (onClickFavTeamHandler.parameters != null) {
							onClickFavTeamHandler.parameters [0].value = favTeamList.GameId;
						}
						onClickFavTeamHandler.AttachTo (_SelectFavTeamButton.onClick);
					}
				}
                // A UserTeam only replaces the team name label, leaving the sport name, image and
                // button as they were.
                if (itermData is GarsaVik.UserProfileInfo.UserTeam)
                {
                    GarsaVik.UserProfileInfo.UserTeam ut = itermData as  GarsaVik.UserProfileInfo.UserTeam;
                    if (_FavTeamName != null && !string.IsNullOrEmpty(ut.Location))
                    {
                        FillCustomLabel(_FavTeamName, ut.Location, LabelCasing.Upper); 
                    }
                }
            }
		}
	}

    void OnEnable()
    {
        // Reloads the sport image each time the item is enabled again, once it has been filled.
        if (_Profile != null && favTeamList != null && _ImageLoader != null && !string.IsNullOrEmpty(favTeamList.ImageURL))
        {
            _ImageLoader.SetAsset(_Profile, favTeamList.ImageURL);
        }
    }

	public override void DeInit()
	{

	}
	public override void Reset()
	{

	}

}
