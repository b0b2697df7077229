// Plain stand-in for the Unity engine, written from what src/ calls: UI components, events and scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";
    }

    public class Button : Component
    {
        public bool interactable { get; set; } = true;
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Image : Component
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
    }

    public class InputField : Component
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }

        public string name { get; }
        public int buildIndex { get; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        /// <summary>For the host: the scenes in build order, each with the code that builds its objects.</summary>
        public static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();

        static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static int sceneCountInBuildSettings => buildList.Count;

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// Loading happens within the call (old roots removed, the scene built, sceneLoaded raised
        /// at once), while Unity finishes a LoadScene in the next frame; an unknown name throws
        /// here, where Unity logs an error.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            int index = buildList.FindIndex(s => s.name == sceneName);
            if (index < 0) throw new ArgumentException("Scene '" + sceneName + "' is not in the build list");
            LoadScene(index);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject g in GameObject.roots.Where(g => !g.kept).ToList()) g.Remove();
            active = new Scene(buildList[sceneBuildIndex].name, sceneBuildIndex);
            buildList[sceneBuildIndex].build();
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
