/*
 * Listener identified by a settable ItemId and notified with an ID and an untyped data array.
 */
using UnityEngine;

namespace GarsaVik
{
    public interface IDropDownItemListner
    {
    	int ItemId{ set; get; }
	    void NotifyItem(int id, object[] data);
    }
}
