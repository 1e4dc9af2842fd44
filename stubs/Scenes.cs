// Stand-in for Unity's scene management, and the event system that ShopManager names.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        /// <summary>Set by the host: makes the objects of the scene of that name.</summary>
        public static Action<string> build;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>Drops the scene's objects and has the host build the scene again.</summary>
        public static void LoadScene(string sceneName)
        {
            active.name = sceneName;
            Host.Load(() => build(sceneName));
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Unused by the game; it makes ShopManager's using resolve.</summary>
    public class EventSystem : MonoBehaviour
    {
    }
}
