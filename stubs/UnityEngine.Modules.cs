// Stand-in for the Unity engine's UI and scene modules: only the members the scripts call.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount { get; set => field = System.Math.Clamp(value, 0, 1); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string requested;
        public static void LoadScene(string name) => requested = name;
    }
}
