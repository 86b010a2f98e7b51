// plain stand-in for Unity's scene loading: a load takes effect at the next frame
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}

public static class SceneManager
{
    // the scenes in the build by index, which the host supplies
    public static List<(string name, Action build)> scenes = new();
    internal static int active, pending = -1;

    public static Scene GetActiveScene() => new Scene { name = scenes[active].name };
    public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
    public static void LoadScene(string sceneName) => LoadScene(scenes.FindIndex(s => s.name == sceneName));
}
