/*
 * Small enums shared across the app. DateValueType numbers its members from 1, so a default
 * DateValueType holds 0 and matches no member, while AlertDialougeTypeID reserves 0 for NONE.
 */
using System;

namespace GarsaVik
{
	public enum DateValueType
	{
		DAY = 1,
		WEEK = 2,
		MONTH = 3
	}

    [Serializable]
    public enum AlertDialougeTypeID
    {
        NONE = 0,
        T1 =1,
        T2 =2,
    }

    [Serializable]
    public enum AlertDialougeCategory
    {
        Default,
        Input,
        ResourceManagerError,
        RegionChange,
    }
    
	public enum GiftingKeys
    {
        none,
        CollectGift,
        PlayingFriends,
        SuggestedFriends,
        SuggestedFriendsEmail
    }

	public enum ChatMode{
		
		NewChat,
		ActiveChat,
		MainChat,
		AddToChat
	}

	public enum AppMode{

		APP_SOC,
		APP_MON
	}
}
