/*
 * Shows and removes a single server-maintenance popup. Show loads the popup prefab from Resources,
 * adds it under the scene's "UI Root" object, passes the AlertDialogInfo to its AssetParser, marks
 * the network inactive and hides the status dialog. Hide destroys the instance kept in the static
 * ActiveGo.
 */
using GarsaVik.Asset;
using GarsaVik.Notifications;
using GarsaVik.NetworkServices;
using UnityEngine;

public class AppMaintenance : MonoBehaviour
{
	private static GameObject ActiveGo;

    private static GameObject GetPrefab()
    {
        GameObject go = Resources.Load("EVS_PopUp_Maintanence") as GameObject;
        if (go == null)
        {
            JalvabexUtils.Log("Error:EVS_PopUp_MaintanenceNot found in Resources Folder", 300);
            return null;
        }
        return go;
    }

    public static void Show(AlertDialogInfo aInfo)
    {
        JalvabexUtils.Log("Maintanence", 300);

        GameObject root = GameObject.Find("UI Root");
        GameObject go = GetPrefab();

        if (go != null)
        {
            ActiveGo = NGUITools.AddChild(root, go);

            if (ActiveGo != null)
            {
                ActiveGo.GetComponent<AssetParser>().SetData(null, aInfo, null, null);   
                GarsaVikNetworkManager.NetworkState = GarsaVik.NetworkServices.NetworkState.INACTIVE;
                StatusDialog.Hide();
            }
        }
    }

    public static void Hide()
    {
        if (ActiveGo != null)
        {
            // Clearing the reference makes a second Hide call do nothing.
            NGUITools.DestroyImmediate(ActiveGo);
            ActiveGo = null;
        }
    }
}
