// Stands in for the Unity engine's UI and scenes; a scene is a method registered by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI { public class Text : Component { public string text; } }

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new();
        static string active;

        public static void LoadScene(string name) => Engine.next = scenes[active = name];

        public static Scene GetActiveScene() => new(active);
    }
}
