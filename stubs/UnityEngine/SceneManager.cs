// Stand-in for Unity's UnityEngine.SceneManagement (not Unity's code): a scene is a builder.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Dictionary<string, Action> scenes = new();

    /// <summary>
    /// Builds the scene at once, whereas Unity completes the load in the next frame.
    /// </summary>
    public static void LoadScene(string sceneName)
    {
        GameObject.scene.Clear();
        Engine.coroutines.Clear();
        scenes[sceneName]();
    }
}
