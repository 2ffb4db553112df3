// Stand-in for Unity's UnityEngine.SocialPlatforms: JetSelection only imports the namespace, and a
// namespace needs a type to be imported.
namespace UnityEngine.SocialPlatforms
{
    internal static class Social
    {
    }
}
