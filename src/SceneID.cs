/*
 * Identifies a scene as a ViewID whose Scene field points to itself. It is built through ViewID's
 * parameterless constructor, so ViewId stays -1 and ViewType reports Scene. Scene equality
 * compares SceneId only.
 */
using System;

public class SceneID : ViewID
{
    public readonly int SceneId = -1;
    public readonly string SceneName = string.Empty;
    public ViewID DefaultView = null;

    public SceneID(int id, string name)
    {
        SceneId = id;
        SceneName = name;
        // The self reference lets code read any ViewID's Scene, whether it holds a view or a
        // scene.
        Scene = this;
    }

    public override string ToString()
    {
        return "Scene : " + SceneName;
    }

    /// <summary>
    /// For example, two SceneIDs with id 3 but different names are equal, because names are not
    /// compared.
    /// </summary>
    public override bool Equals(object obj)
    {
        SceneID id = obj as SceneID;
        if (!ReferenceEquals(id, null))
        {
            return id.ViewType == Type.Scene && SceneId == id.SceneId;
        }
        return false;
    }


    /// <summary>
    /// Two null references are equal; one null gives false. Otherwise only SceneId decides.
    /// </summary>
    public static bool operator ==(SceneID sceneA, SceneID sceneB)
    {
        if (ReferenceEquals(sceneA, null) && ReferenceEquals(sceneB, null))
        {
            return true;
        }
        if (ReferenceEquals(sceneA, null) || ReferenceEquals(sceneB, null))
        {
            return false;
        }
        if (sceneA.ViewType != Type.Scene || sceneB.ViewType != Type.Scene)
        {
            return false;
        }

        return sceneA.SceneId == sceneB.SceneId;
    }

    public static bool operator !=(SceneID viewA, SceneID viewB)
    {
        return !(viewA == viewB);
    }
}
