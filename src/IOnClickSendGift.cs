/*
 * Click callback carrying a GiftingKeys value, an id and the clicked item component.
 */
using GarsaVik;
using UnityEngine;

	public interface IOnClickSendGift
	{	
		void   OnClickedSendGiftOrInvite(GiftingKeys key,string id, FriendsInviteSendGiftItem itemComponent );

	}
