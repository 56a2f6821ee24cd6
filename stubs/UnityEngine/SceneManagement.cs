// Stand-in for the Unity engine: scenes are builders that the host registers by name, in build
// order. LoadScene takes effect at the start of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in Host.objects)
                if (go.inScene && go.transform.parent == null && !go.keep) roots.Add(go);
            return roots.ToArray();
        }
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        static int pending = -1;
        static Scene active;

        /// <summary>The host registers a scene's builder; the order of registration is the build order.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.RemoveAll(s => s.name == name);
            scenes.Add((name, build));
        }

        public static void LoadScene(string sceneName)
        {
            int index = scenes.FindIndex(s => s.name == sceneName);
            if (index < 0) Debug.Log("Scene '" + sceneName + "' is not registered");
            else pending = index;
        }

        public static void LoadScene(int sceneBuildIndex) { pending = sceneBuildIndex; }

        public static Scene GetActiveScene() { return active; }

        internal static void ApplyPendingLoad()
        {
            if (pending < 0) return;
            int index = pending;
            pending = -1;
            active = new Scene { name = scenes[index].name };
            Host.ApplySceneLoad(scenes[index].build);
        }

        internal static void Clear()
        {
            pending = -1;
            active = new Scene();
        }
    }
}
