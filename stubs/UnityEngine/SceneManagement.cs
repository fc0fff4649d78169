// Stand-in for the Unity engine: scene loading. A load takes effect at the end of the frame, and
// the host builds the new scene when sceneLoaded is raised.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }

        /// <summary>
        /// The scene's root objects, those kept with DontDestroyOnLoad included.
        /// </summary>
        public GameObject[] GetRootGameObjects()
        {
            return Player.objects.FindAll(g => g.transform.parent == null && g.InScene).ToArray();
        }
    }

    public static class SceneManager
    {
        static Scene active;
        static string loading;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            loading = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        internal static void FinishLoad()
        {
            if (loading == null)
                return;
            Player.ClearScene();
            active = new Scene { name = loading };
            loading = null;
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
