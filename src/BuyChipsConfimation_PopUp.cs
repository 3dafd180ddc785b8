/*
 * Shows a purchase confirmation popup from an AlertDialogInfo and runs its action callback when
 * the button is clicked. SetData binds the button to ActionCallBack through an NGUI EventDelegate
 * that carries the same AlertDialogInfo. ActionCallBack destroys the popup once the callback has
 * run.
 */
using GarsaVik.Asset;
using GarsaVik.Notifications;
using UnityEngine;
using SimpleJSON;
using UnityEngine.SceneManagement;

public class BuyChipsConfimation_PopUp : AssetParser
{
    public ThanksPopup _popup;

    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
        AlertDialogInfo data = obj1 as AlertDialogInfo;
        _popup.Title.text = data.message.Title;
        _popup.Description.text = data.message.Value;
        EventDelegate eDelegate = new EventDelegate(this, "ActionCallBack");
        eDelegate.parameters[0].value = data;
        eDelegate.AttachTo(_popup.Button.onClick);
    }

    public override void DeInit()
    {
    }

    public override void Reset()
    {
    }

    public void ActionCallBack(object obj = null)
    {
        AlertDialogInfo aInfo = obj as AlertDialogInfo;

        if (aInfo != null && aInfo.actionCB != null)
        {
            if ((aInfo.message.Actions != null) && (aInfo.message.Actions.Count > 0))
            {
                // Copies the first action's command onto the info so the callback can read which
                // action was chosen.
                aInfo.command = aInfo.message.Actions[0].Command;
            }

            try
            {
                aInfo.actionCB(aInfo);
            }
            catch (UnityEngine.UnityException e)
            {
                if (Constants.DEBUG_LOG)
                {
                    JSONNode parms = JSONNode.Parse("{}");
                    parms.Add("err", e.Message);
                    parms.Add("scene", SceneManager.GetActiveScene().name);
                    Logger.Error(parms);
                }
            }
        }

        Destroy(gameObject);
    }
}
