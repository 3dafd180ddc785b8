// Stand-in for the Facebook SDK for Unity's Facebook.Unity.AppEventName and AppEventParameterName (not the SDK): the names src logs app events under; the stand-in's own strings, nothing is sent.
namespace Facebook.Unity
{
    public static class AppEventName
    {
        public const string AchievedLevel = "achieved_level";
    }

    public static class AppEventParameterName
    {
        public const string Level = "level";
    }
}
