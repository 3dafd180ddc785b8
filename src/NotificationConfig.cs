/*
 * Serializable inspector data: notification categories, each listing type IDs with the prefab used
 * for that type.
 */
using System.Collections.Generic;

[System.Serializable]
public class NotificationConfig:GarsaVikConfig
{
    public List<NotificationItem> _Types;
		
}

[System.Serializable]
public class NotificationType
{
    public string _TypeID;
    public UnityEngine.GameObject _PrefabRef;
}

[System.Serializable]
public class NotificationItem
{
    public string _Category;
    public List<NotificationType> _Type;
}
