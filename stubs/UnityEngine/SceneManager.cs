// Engine stand-in: scene loading. A load takes effect at the start of the next frame (an async one
// after a few frames of progress): what is not DontDestroyOnLoad is destroyed, the new scene becomes
// active and sceneLoaded is raised, where the host builds the scene's objects.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static Scene active;
        static string pending;
        static AsyncOperation operation;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            operation = null;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            pending = sceneName;
            return operation = new AsyncOperation();
        }

        internal static void Advance()
        {
            if (pending == null) return;
            if (operation != null && operation.progress < 0.9f)
            {
                operation.progress += 0.3f;
                return;
            }
            active = new Scene { name = pending };
            pending = null;
            foreach (var go in GameObject.live.Where(g => g.transform.parent is null && !g.keep).ToList()) Object.Destroy(go);
            if (operation != null)
            {
                operation.progress = 1;
                operation.isDone = true;
            }
            Host.Build(() => sceneLoaded?.Invoke(active, LoadSceneMode.Single));
        }

        internal static void Reset()
        {
            active = default;
            pending = null;
        }
    }
}
