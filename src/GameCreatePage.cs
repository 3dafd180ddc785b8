/*
 * Validates a game-creation form made of NGUI inputs and, when the checks pass, hands the name and
 * passwords to the GameSelect component to create the game. OnEnable clears every input and error
 * label each time the page is shown, so text from an earlier visit never carries over.
 * OnClickCreate checks the name first, then checks the password pair only while the password panel
 * is active. It calls CreateGame only if both checks succeed.
 */
using GarsaVik; 
using UnityEngine; 
  
public class GameCreatePage : MonoBehaviour
{
	public UserAccessMode.Mode _PrfType;
	public UILabel _GameNameErr;
	public UILabel _GamePasswordErr;
	public UILabel _GameCnfrmPasswordErr;
	public GameObject _GamePasswordParGo;
	public GameSelect _SocialGameSelect;
	public UIInput _GameName;
	public UIInput _Password;
	public UIInput _CnfrmPassword;

	public void ClearFields() {
		_GameNameErr.text = string.Empty;
		_GamePasswordErr.text = string.Empty;
		_GameCnfrmPasswordErr.text = string.Empty;
		_GameName.value = string.Empty;
		_Password.value = string.Empty;
		_CnfrmPassword.value = string.Empty;
	}

	void OnEnable() {
		ClearFields ();
	}

	/// <summary>
	/// Create the specified gameName, currPassword and validPassword.
	/// </summary>
	/// <param name="gameName">Game name.</param>
	/// <param name="currPassword">Current password.</param>
	/// <param name="validPassword">Valid password.</param>
	[HideInInspector]
	public void OnClickCreate(UIInput gameName, UIInput currPassword, UIInput validPassword)
	{
		bool nameOk = true;
		bool isPasswordOk = false;
		bool isCnfrmPasswordOk = false;
		bool isPwdEqual = true;

		string strGameName = gameName.value.Trim();
		string strCurrPassword = string.Empty;
		string strValidPassword = string.Empty;
		string strCnfrmPassword = string.Empty;

		// Game name
		if (string.IsNullOrEmpty(strGameName))
		{
			nameOk = false;
			_GameNameErr.text = Localization.Get("COMMON_LABEL_VALIDATE_GAME_NAME");
			_GameNameErr.color = Color.red;
		}
		else if (strGameName.Length < 6 || strGameName.Length > 16)
		{
			nameOk = false;
			_GameNameErr.text = Localization.Get("GAME_NAME_MIN_MAX");
			_GameNameErr.color = Color.red;
		}
		else
		{
			_GameNameErr.text = string.Empty;
		}

		// Password validation
		if (_GamePasswordParGo.activeSelf)
		{
			strCurrPassword = currPassword.value.Trim();
			strValidPassword = validPassword.value.Trim();

			// These checks read the _Password and _CnfrmPassword fields rather than the method
			// parameters, and each requires at least 6 characters.
			isPasswordOk = UIInputValidator.IsValidPassword(_Password, _GamePasswordErr, 6);
			isCnfrmPasswordOk = UIInputValidator.IsValidPassword(_CnfrmPassword, _GameCnfrmPasswordErr, 6);

			if (isPasswordOk && isCnfrmPasswordOk != false)
			{
				//  Check both passwords are same.
				if (_Password.value.Equals(_CnfrmPassword.value))
				{
					_GameCnfrmPasswordErr.text = string.Empty;
					isPwdEqual = true;
				}
				else
				{
					_GameCnfrmPasswordErr.text = Localization.Get("COMMON_LABEL_VALIDATE_PWD_MISMATCHED");
					isPwdEqual = false;
				}
			}
			else
			{
				//  Not allow to create game
				isPwdEqual = false;
			}
		}

		// Game Name & Password validation
		if (nameOk)
		{
			// If all ok then create game
			if (isPwdEqual && _SocialGameSelect!=null)
			{
				_SocialGameSelect.CreateGame(strGameName, strCurrPassword, strValidPassword);
			}
		}
	}
}
