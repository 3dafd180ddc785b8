/*
 * Fills a recovered-account panel from four values passed to SetAsset: header text, message text,
 * and two EventDelegates that are wired to the done and help buttons. Both labels are shown
 * upper-cased. The other overrides do nothing.
 */
using UnityEngine;

using GarsaVik.Asset; 
public class AccountRecoverd : AssetParser 
{
    public CustomLabel _Header;
    public CustomLabel _Message;
    public UIButton _DoneBtn;
    public UIButton _HelpBtn;

    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null) 
    {



    }

    public override void Reset() 
    {

    }

    public override void DeInit()
    {
    
    }
    public override void SetAsset<T>(T target, params object[] dataList)
    {
        if (dataList.Length == 4)
        {
            string header = dataList[0] as string;
            string msg = dataList[1] as string;
            EventDelegate doneButton = dataList[2] as EventDelegate;
            // Before attaching, the done delegate's first parameter is set to this panel's
            // GameObject, so its handler receives the panel. With any count other than four,
            // nothing is filled.
            doneButton.parameters[0].value = gameObject;
            EventDelegate helpButton = dataList[3] as EventDelegate;

            FillCustomLabel(_Header, header, LabelCasing.Upper);
            FillCustomLabel(_Message, msg, LabelCasing.Upper);
            doneButton.AttachTo(_DoneBtn.onClick);
            helpButton.AttachTo(_HelpBtn.onClick);
        }
    }
}
