// Stand-in for Unity's engine (UnityEngine.SceneManagement): LoadScene asks the host to build the named scene.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host registers a builder for each scene by name.
        public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        static string pending;
        public static string loaded;

        // As in Unity, the scene changes at the end of the frame.
        public static void LoadScene(string sceneName) { pending = sceneName; }

        public static void LoadNow(string sceneName)
        {
            EngineLoop.Clear();
            loaded = sceneName;
            EngineLoop.BeginScene();
            scenes[sceneName]();
            EngineLoop.EndScene();
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            LoadNow(name);
        }
    }
}
