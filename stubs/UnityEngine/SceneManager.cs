// A stand-in for the Unity engine's SceneManager, not Unity: the host hands it the scenes of the build.
using System;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Action[] scenesInBuild;

    /// <summary>
    /// Loads at once; Unity finishes loading in the next frame.
    /// </summary>
    public static void LoadScene(int sceneBuildIndex)
    {
        PlayerLoop.scene.ForEach(Object.Destroy);
        PlayerLoop.scene.Clear();
        scenesInBuild[sceneBuildIndex]();
    }
}
