/*
 * Concrete popup with an empty back listener, so Escape only pops it from the stack.
 */
using UnityEngine;
using GarsaVik.Notifications;

public class PopupHandler : GarsaVik.GarsaVikSceneManager.PopupManager
{
    public override void OnClickBackListener()
    {

    }
}
