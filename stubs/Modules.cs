// Plain stand-in for the Unity engine, not Unity's code: scene management, events, the input
// system and the editor's play switch.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        // The load happens at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);

        public static void LoadScene(string sceneName) => Engine.RequestLoad(Array.FindIndex(Engine.Scenes, scene => scene.name == sceneName));

        public static Scene GetActiveScene() => new Scene { name = Engine.Scenes[Engine.activeScene].name, buildIndex = Engine.activeScene };
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void RemoveAllListeners() => listeners.Clear();

        public void Invoke(T0 arg0) => listeners.ToList().ForEach(listener => listener(arg0));
    }
}

namespace UnityEngine.InputSystem
{
    public class PlayerInput : MonoBehaviour { }

    public class InputValue
    {
        readonly object value;

        public InputValue(object value) { this.value = value; }

        public TValue Get<TValue>() where TValue : struct => (TValue)value;
    }
}

// Only in the editor, as in Unity: the game here is built as a player, which has no UnityEditor.
#if UNITY_EDITOR
namespace UnityEditor
{
    public static class EditorApplication
    {
        public static bool isPlaying { get => UnityEngine.Engine.Playing; set => UnityEngine.Engine.Playing = value; }
    }
}
#endif
