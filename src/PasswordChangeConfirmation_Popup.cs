/*
 * Shows a password-change message for three seconds, then loads the slot lobby view and destroys
 * itself. The timer starts in Start, whether or not SetAsset has been called.
 */
using GarsaVik.Asset;
using GarsaVik.GamePlay;
using System.Collections;
using UnityEngine;

public class PasswordChangeConfirmation_Popup : AssetParser
{
    public UILabel _MsgText;

    private void Start()
    {
        StartCoroutine(Destroy());
    }


    public override void SetData(MonoBehaviour target, object obj1 = null, object obj2 = null, object obj3 = null)
    {
    }

    public override void SetAsset<T>(T target, params object[] dataList)
    {
        if (dataList != null)
        {
            // Only the first entry is read, and only when it is a string. Otherwise the label
            // keeps its text.
            if (dataList[0] is string)
            {
                _MsgText.text = dataList[0] as string;
            }
        }
    }

    public override void Reset()
    {
    }

    public override void DeInit()
    {
    }

    IEnumerator Destroy()
    {
        yield return new WaitForSeconds(3);
        ViewController.pInstance.LoadView(SylaTixtate.SlotLobby.SlotLobbyView);
        NGUITools.DestroyImmediate(gameObject);
    }
}
