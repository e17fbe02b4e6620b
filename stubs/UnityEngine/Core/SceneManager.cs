// Part of a plain stand-in for the Unity engine: scenes built by the host's sceneLoaded handlers.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        /// <summary>
        /// Unity's LoadSceneMode also has Additive; this stub defines only Single, so sceneLoaded
        /// always reports Single.
        /// </summary>
        Single
    }

    public struct Scene
    {
        public Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    public static class SceneManager
    {
        internal static string activeName = "";

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return new Scene(activeName);
        }

        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }

        internal static void RaiseLoaded(Scene scene)
        {
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            activeName = "";
            sceneLoaded = null;
        }
    }
}
