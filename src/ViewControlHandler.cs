/// <summary>
/// String identifiers for handler roles; SCENE_MANAGER equals the scene manager's HandlerId.
/// </summary>
public class ViewControlHandler
{
    public const string SCENE_MANAGER = "SceneManager";
    public const string VIEW_CONTROLLER = "ViewController";
    public const string AUTH_SERVICE = "AuthenticationService";
    public const string VIEW_LOADER = "LoadViewWithRequest";
}
