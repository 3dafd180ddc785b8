/*
 * Base for leaderboard views. It subscribes to the broadcast keys listed in the inspector for as
 * long as the object exists, and it runs the subclass's Init on Start. Awake registers before
 * Start calls Init, and OnDestroy removes the same key list. Subclasses must implement Init and
 * BroadcastMessage. They can override the update, expand and HTTP response hooks, which do nothing
 * here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarsaVik.BroadcastService;

namespace GarsaVik.Tournament.LeaderBoard {
	public abstract class AbstractLeaderBoard : MonoBehaviour, IBroadcastListner
    {
        [System.Serializable]
        public class LeaderBoardControls
        {
            public GameObject prefabLeaderBoardItem;
            public GameObject prefabMoneyLineItem;
            public UITable tableLeaderBoard;
            public GameObject prefabExpandedLeaderBoard;
            public UIButton btnViewAll;
            /// <summary>
            /// The keys this board listens for. A null or empty list means it never subscribes.
            /// </summary>
            public List<BroadcastKeys> broadcastKeys;
            public GameObject prefabResultPopup;
        }

        public LeaderBoardControls _leaderBoardControls;

        public abstract void Init();

        public virtual void UpdateLeaderBoard<T>(T leaderBoardInfo) { }

        public virtual void OnClickExpandedLeaderBoard() { }

        public virtual void ShortLeaderBoardResponseListener(HTTPResponse response) { }

        public virtual void ExpandedLeaderBoardResponseListener(HTTPResponse response) { }

        /// <summary>
        /// Runs before Start, so broadcasts can reach the board even before Init has run.
        /// </summary>
        private void Awake()
        {
            if (_leaderBoardControls.broadcastKeys != null && _leaderBoardControls.broadcastKeys.Count > 0)
            {
                BroadcastManager.AddListner(_leaderBoardControls.broadcastKeys, this);
            }
        }

        void Start()
        {
            Init();
        }

        /// <summary>
        /// Unsubscribes with the same list used in Awake. Editing the list while the object is
        /// alive would change which keys are removed.
        /// </summary>
        private void OnDestroy()
        {
            if (_leaderBoardControls.broadcastKeys != null && _leaderBoardControls.broadcastKeys.Count > 0)
            {
                BroadcastManager.RemoveLisnter(_leaderBoardControls.broadcastKeys, this);
            }
        }

        public abstract void BroadcastMessage(BroadcastKeys key, object[] datas);
    }
}
