// Stand-in for the Unity engine, not the engine itself: the build scenes that the host registered
// with Engine.AddScene. A load takes place at the start of the next frame, as in the engine.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => Engine.scenes.Count;

        public static Scene GetActiveScene() =>
            new Scene { name = Engine.scenes[Engine.activeScene].Key, buildIndex = Engine.activeScene };

        public static void LoadScene(string sceneName)
        {
            int index = Engine.scenes.FindIndex(s => s.Key == sceneName);
            if (index < 0) throw new ArgumentException("Scene '" + sceneName + "' is not in the build settings");
            LoadScene(index);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.scenes.Count)
                throw new ArgumentException("No build scene at index " + sceneBuildIndex);
            Engine.pendingScene = sceneBuildIndex;
        }
    }
}
