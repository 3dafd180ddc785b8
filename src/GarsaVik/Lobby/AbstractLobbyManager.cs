using UnityEngine;

namespace GarsaVik.Lobby
{
	/// <summary>
	/// Base of the lobby scene managers: registers the lobby with the view controller, then lets
	/// the subclass set itself up in Init; FillLobby builds the lobby from its data.
	/// </summary>
	public abstract class AbstractLobbyManager : GarsaVikSceneManager
	{
		void Awake()
		{
			ViewController.pInstance.GarsaVikSceneManager = this;
			Init();
		}

		public virtual void Init()
		{
		}

		public virtual void FillLobby<T>(T lobbyData, params object[] dataList)
		{
		}

		/// <summary>
		/// The base lobby handles no view, so every view reports Failed.
		/// </summary>
		public override UpdateViewStatus UpdateView(ViewID view, object data = null)
		{
			return UpdateViewStatus.Failed;
		}
	}
}
