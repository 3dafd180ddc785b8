/*
 * Base MonoBehaviour for the game-screen footer showing an away-team panel on the left, a
 * home-team panel on the right, the game clock and the tournament name. Most setters store the
 * value and push it to an NGUI widget, logging instead of throwing when a widget reference is
 * missing. The flag and color setters are write-only and turn hex strings into colors through
 * PickitUtils.HexToColor. The ball-possession properties read and write the active state of marker
 * objects rather than a field. Subclasses supply SetFooter and Reset, and Start shows the recap
 * button only outside demo play.
 */
using UnityEngine;
using GarsaVik;
using GarsaVik.GamePlay;

public abstract class AbstractGameScreenFooterHandler : MonoBehaviour , IGameScreenFooterHandler
{


	/// <summary>
	/// Widgets for one team's side of the footer, assigned in the inspector; any of them may be
	/// left empty, and the setters then only log.
	/// </summary>
	[System.Serializable]
	public class FooterTeamInfo
	{
		public GameObject sprtBallPossessionGo;
		public GameObject sprtBallPossessionBgGo;
		public UILabel lblTeamName;
		public UISprite sprtTeamFlag;
		public UISprite sprtTeamFlagBg;
		public UILabel teamScore;
		public GameObject sprtChevGo;
	}
	
	public FooterTeamInfo _awayTeamLeft;
	public FooterTeamInfo _homeTeamRight;
	
	public UILabel _gameTime;

	public GameEventNotificationHandler gameEventNotificationHandler;

	public GameObject	_btnRecap;

	private string mBallPossession;
	private string mAwayTeamName;
	private string mHomeTeamName;
	private string mGameTime;
	private string mTournamentName;
	
	private int mAwayTeamScore;
	private int mHomeTeamScore;
	
	/// <summary>
	/// Generic so each subclass decides what game-status type it turns into footer values.
	/// </summary>
	public abstract void SetFooter<T>(T gameStatus);

	public abstract void Reset ();

	/// <summary>
	/// Unlike the other setters, this only stores the value; the possession markers are driven by
	/// AwayTeamBallPosition and HomeTeamBallPosition.
	/// </summary>
	public string BallPossession
	{
		get
		{
			return mBallPossession;
		}
		
		set
		{
			mBallPossession = value;
		}
	}
	
	public string AwayTeamName
	{
		get
		{
			return mAwayTeamName;
		}
		
		set
		{
			mAwayTeamName = value;
			// The value is stored even when the label is missing, so the getter still returns it.
			if(_awayTeamLeft != null && _awayTeamLeft.lblTeamName != null)
			{
				_awayTeamLeft.lblTeamName.text = mAwayTeamName;
			}
			else
			{
				PickitUtils.Log ("Reference missing in _awayTeamLeft.lblTeamName",300);
			}
		}
	}
	
	public string HomeTeamName
	{
		get
		{
			return mHomeTeamName;
		}
		
		set
		{
			mHomeTeamName = value;
			if(_homeTeamRight != null && _homeTeamRight.lblTeamName != null)
			{
				_homeTeamRight.lblTeamName.text = mHomeTeamName;
			}
			else
			{
				PickitUtils.Log ("Reference missing in _homeTeamRight.lblTeamName",300);
			}
		}
	}
	
	public string GameTime
	{
		get
		{
			return mGameTime;
		}
		
		set
		{
			mGameTime = value;
			if(_gameTime != null)
			{
				_gameTime.text = mGameTime;
			}
			else
			{
				PickitUtils.Log ("Reference missing in _gameTime",300);
			}
		}
	}
	
	public int AwayTeamScore
	{
		get
		{
			return mAwayTeamScore;
		}
		
		set
		{
			mAwayTeamScore = value;
			if(_awayTeamLeft != null && _awayTeamLeft.teamScore != null)
			{
				// Score shown as its decimal text, e.g. 14 becomes "14".
				_awayTeamLeft.teamScore.text = mAwayTeamScore.ToString ();
			}
			else
			{
				PickitUtils.Log ("Reference missing in _awayTeamLeft.teamScore",300);
			}
		}
	}
	
	public int HomeTeamScore
	{
		get
		{
			return mHomeTeamScore;
		}
		
		set
		{
			mHomeTeamScore = value;
			if(_homeTeamRight != null && _homeTeamRight.teamScore != null)
			{
				_homeTeamRight.teamScore.text = mHomeTeamScore.ToString ();
			}
			else
			{
				PickitUtils.Log ("Reference missing in _homeTeamRight.teamScore",300);
			}
		}
	}
	
	public string TournamentName
	{
		get
		{
			return mTournamentName;
		}
		
		set
		{
			mTournamentName = value;
			// The tournament label belongs to the notification handler, so each link in the chain
			// is checked before it is written.
			if(gameEventNotificationHandler != null && gameEventNotificationHandler._tournamentNameControls != null && gameEventNotificationHandler._tournamentNameControls.lblTournamentName != null)
			{
				gameEventNotificationHandler._tournamentNameControls.lblTournamentName.text = mTournamentName;
			}
			else
			{
				PickitUtils.Log ("Reference missing in gameEventNotificationHandler || gameEventNotificationHandler._tournamentNameControls.lblTournamentName",300);
			}
		}
	}
	
	/// <summary>
	/// Virtual so subclasses can change it; with no notification handler the call does nothing and
	/// logs nothing.
	/// </summary>
	public virtual void ShowGameNotifications (GameNotifications gameNotification)
	{
		if(gameEventNotificationHandler != null)
		{
			gameEventNotificationHandler.ShowNotification (gameNotification);
		}
	}
	
	/// <summary>
	/// Write-only: the hex string becomes the flag sprite's tint, and no value is kept.
	/// </summary>
	public string HomeTeamFlag
	{
		set
		{
			// The Unity object bool test also treats a destroyed sprite as missing.
			if(_homeTeamRight != null && _homeTeamRight.sprtTeamFlag)
			{
				_homeTeamRight.sprtTeamFlag.color = PickitUtils.HexToColor (value);
			}
			else
			{
				PickitUtils.Log ("Reference missing in _homeTeamRight.sprtTeamFlag",300);
			}
		}
	}
	
	public string HomeTeamFontColor
	{
		set
		{
			if(_homeTeamRight != null && _homeTeamRight.lblTeamName)
			{
				_homeTeamRight.lblTeamName.color = PickitUtils.HexToColor (value);
			}
			else
			{
				PickitUtils.Log ("Reference missing in _homeTeamRight.lblTeamName",300);
			}
		}
	}
	
	public string HomeTeamFlagBackground
	{
		set
		{
			if(_homeTeamRight != null && _homeTeamRight.sprtTeamFlagBg)
			{
				_homeTeamRight.sprtTeamFlagBg.color = PickitUtils.HexToColor (value);
			}
			else
			{
				PickitUtils.Log ("Reference missing in _homeTeamRight.sprtTeamFlagBg",300);
			}
		}
	}
	
	
	
	
	public string AwayTeamFlag
	{
		set
		{
			if(_awayTeamLeft != null && _awayTeamLeft.sprtTeamFlag)
			{
				_awayTeamLeft.sprtTeamFlag.color = PickitUtils.HexToColor (value);
			}
			else
			{
				PickitUtils.Log ("Reference missing in _awayTeamLeft.sprtTeamFlag",300);
			}
		}
	}
	
	public string AwayTeamFontColor
	{
		set
		{
			if(_awayTeamLeft != null && _awayTeamLeft.lblTeamName)
			{
				_awayTeamLeft.lblTeamName.color = PickitUtils.HexToColor (value);
			}
			else
			{
				PickitUtils.Log ("Reference missing in _awayTeamLeft.lblTeamName",300);
			}
		}
	}
	
	public string AwayTeamFlagBackground
	{
		set
		{
			if(_awayTeamLeft != null && _awayTeamLeft.sprtTeamFlagBg)
			{
				_awayTeamLeft.sprtTeamFlagBg.color = PickitUtils.HexToColor (value);
			}
			else
			{
				PickitUtils.Log ("Reference missing in _awayTeamLeft.sprtTeamFlagBg",300);
			}
		}
	}
	
	/// <summary>
	/// Reports whether the marker object is active in the scene, so it reflects whatever last
	/// changed it; false when the reference is missing.
	/// </summary>
	public bool AwayTeamBallPosition
	{
		get
		{
			if(_awayTeamLeft != null && _awayTeamLeft.sprtBallPossessionGo != null)
			{
				return _awayTeamLeft.sprtBallPossessionGo.activeSelf;
			}
			else
			{
				return false;
			}
		}
		
		// The marker and its background are switched to the same state, and each missing one is
		// logged on its own.
		set
		{
			if(_awayTeamLeft != null)
			{
				if(_awayTeamLeft.sprtBallPossessionGo != null)
				{
					_awayTeamLeft.sprtBallPossessionGo.SetActive (value);
				}
				else
				{
					PickitUtils.Log ("Reference missing in _awayTeamLeft.sprtBallPossessionGo",300);
				}
				if(_awayTeamLeft.sprtBallPossessionBgGo != null)
				{
					_awayTeamLeft.sprtBallPossessionBgGo.SetActive (value);
				}
				else
				{
					PickitUtils.Log ("Reference missing in _awayTeamLeft.sprtBallPossessionBgGo",300);
				}
			}
			else
			{
				PickitUtils.Log ("Reference missing in _awayTeamLeft",300);
			}
		}
	}
	
	public bool HomeTeamBallPosition
	{
		get
		{
			if(_homeTeamRight != null && _homeTeamRight.sprtBallPossessionGo != null)
			{
				return _homeTeamRight.sprtBallPossessionGo.activeSelf;
			}
			else
			{
				return false;
			}
		}
		
		set
		{
			if(_homeTeamRight != null)
			{
				if(_homeTeamRight.sprtBallPossessionGo != null)
				{
					_homeTeamRight.sprtBallPossessionGo.SetActive (value);
				}
				else
				{
					PickitUtils.Log ("Reference missing in _homeTeamRight.sprtBallPossessionGo",300);
				}
				
				if(_homeTeamRight.sprtBallPossessionBgGo != null)
				{
					_homeTeamRight.sprtBallPossessionBgGo.SetActive (value);
				}
				else
				{
					PickitUtils.Log ("Reference missing in _homeTeamRight.sprtBallPossessionBgGo",300);
				}
			}
			else
			{
				PickitUtils.Log ("Reference missing in _homeTeamRight",300);
			}
		}
	}


	/// <summary>
	/// Runs once when the footer becomes active; a missing recap button is skipped silently.
	/// </summary>
	public void Start()
	{
		if(Constants.IsDemoGamePlay == true)
		{
			if(_btnRecap != null)
			{
				_btnRecap.SetActive(false);
			}
		}
		else
		{
			if(_btnRecap != null)
			{
				_btnRecap.SetActive(true);
			}
		}
	}

}
