// Stand-in for the Unity engine's scene manager (not the engine itself): scenes are built by the
// builders that the host registers.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Destroys the running scene's objects and builds the named one, at the end of the frame
        /// (at once outside a frame). A name with no builder leaves an empty scene of that name.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
            if (!Engine.inFrame) Engine.Load(sceneName);
        }

        public static Scene GetActiveScene() => new Scene { name = Engine.scene };

        /// <summary>The host's: registers the builder that makes the scene of that name.</summary>
        public static void AddScene(string sceneName, Action build) => Engine.builders[sceneName] = build;
    }
}
