/*
 * Shows the conversion control only for guest-provider sessions and, from that control, starts
 * converting the guest into a GarsaVik account.
 */
using HttpRefactoring;
using GarsaVik.NetworkServices.HTTPService.Auth;
using UnityEngine;


public class GarsaVikAccountConversion : MonoBehaviour
{
	public GameObject _garsaVikAccountConversionGo ;

	void Awake()
	{
		if(AuthService.Provider.Equals(GuestLoginRequest.mProvider))
		{
			_garsaVikAccountConversionGo.SetActive(true);
		}
		else
		{
			if(_garsaVikAccountConversionGo != null )
				_garsaVikAccountConversionGo.SetActive(false);
		}
	}
	public void ConvertToGarsaVikUser()
	{
		// ConvertUser returns false unless a guest session is active, so the status dialog appears
		// only when conversion started.
		if(GarsaVikLoginRequest.ConvertUser())
		{
			StatusDialog.Show (null);
		}
		else
		{
			JalvabexUtils.Log("Only Guest users can be converted || Logged in as : "+AuthService.Provider);
		}
	}
}
