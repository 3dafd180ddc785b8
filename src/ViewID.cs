/*
 * Identifies a view by numeric id and name within an owning scene, plus optional data sent with
 * it. A negative ViewId marks the object as a scene, which is how SceneID reports its type. Only
 * the three-argument constructor passes the view to SylaTixtate.AddView. Equality compares ViewId
 * when the compared object is a view.
 */
using System;
using GarsaVik;

[Serializable]
public class ViewID
{
    /// <summary>
    /// Excluded from serialization, so a deserialized copy has no scene link and ToString then
    /// prints NULL.
    /// </summary>
    [NonSerialized]
    public SceneID Scene;

    /// <summary>
    /// Stays -1 unless the three-argument constructor sets it, and -1 makes ViewType report Scene.
    /// </summary>
    public readonly int ViewId = -1;
    public readonly string ViewName = string.Empty;
    public object[] ViewData;

    public enum Type
    {
        Scene,
        View
    }

    public ViewID(int id, string name, SceneID scene)
    {
        ViewId = id;
        ViewName = name;
        Scene = scene;
        SylaTixtate.AddView(this);
    }

    public ViewID(SceneID scene)
    {
        Scene = scene;
    }

    public ViewID()
    {
    }

    /// <summary>
    /// For example, ViewId -1 gives Scene, while 0 or 7 gives View.
    /// </summary>
    public Type ViewType
    {
        get
        {
            if (ViewId < 0)
            {
                return Type.Scene;
            }
            return Type.View;
        }
    }

    /// <summary>
    /// Replaces any earlier data. Calling it with no arguments stores an empty array, not null.
    /// </summary>
    public void SetViewData(params object[] datas)
    {
        ViewData = datas;
    }

    /// <summary>
    /// Returns false for null or non-ViewID arguments; otherwise the argument must be of view type
    /// with the same ViewId.
    /// </summary>
    public override bool Equals(object obj)
    {
        ViewID id = obj as ViewID;
        if (!ReferenceEquals(id, null))
        {
            return id.ViewType == Type.View && ViewId == id.ViewId;
        }
        return false;
    }

    public override string ToString()
    {
        return "View : " + ViewName + " || in Scene : " + (ReferenceEquals(Scene, null) ? "NULL" : Scene.SceneName);
    }

    /// <summary>
    /// For example, two views with id 5 in different scenes are equal, because Scene and ViewName
    /// are not compared.
    /// </summary>
    public static bool operator ==(ViewID viewA, ViewID viewB)
    {
        if (ReferenceEquals(viewA, null) && ReferenceEquals(viewB, null))
        {
            return true;
        }
        if (ReferenceEquals(viewA, null) || ReferenceEquals(viewB, null))
        {
            return false;
        }
        if (viewA.ViewType != Type.View || viewB.ViewType != Type.View)
        {
            return false;
        }

        return viewA.ViewId == viewB.ViewId;
    }

    public static bool operator !=(ViewID viewA, ViewID viewB)
    {
        return !(viewA == viewB);
    }
}
