// Stands in for the Unity engine: Ending.cs only names this namespace, so one empty type lets it exist.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
