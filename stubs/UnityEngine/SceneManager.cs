// Stand-in for the Unity engine's scene management: the scenes are the host's, in build order.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.scenes[Host.scene].name, buildIndex = Host.scene };
        }

        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadScene(string name)
        {
            Host.pending = Array.FindIndex(Host.scenes, s => s.name == name);
        }
    }
}
