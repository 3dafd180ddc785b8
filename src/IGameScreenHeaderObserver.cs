		/// <summary>
		/// Notified per GameHeaderInfoType change; also given the IGameScreenHeaderHandler it
		/// observes.
		/// </summary>
		public interface IGameScreenHeaderObserver
		{        
			void GameHeaderInfoUpdated( GarsaVik.GamePlay.GameHeaderInfoType type);
			void SetGameScreenHandler(IGameScreenHeaderHandler gameScreenHeaderHandler);
		}
