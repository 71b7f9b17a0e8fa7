// Plain stand-in for the Unity engine, not Unity's code: time, logging, assets, layers, sound,
// particles, gizmos and the script attributes.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Engine.time;
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Fixed at 0.02 with no setter, while Unity lets scripts change fixedDeltaTime.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale { get; set; } = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine($"Warning: {message}");

        public static void LogError(object message) => Console.WriteLine($"Error: {message}");
    }

    public static class Application
    {
        /// <summary>
        /// Ends play in the editor too, through the flag EditorApplication.isPlaying sets, while
        /// Unity ignores Quit there.
        /// </summary>
        public static void Quit() => Engine.Playing = false;
    }

    public static class Resources
    {
        static string Folder(string path) => Path.Combine(AppContext.BaseDirectory, "Resources", path);

        /// <summary>
        /// Reads a ScriptableObject from Resources/path.asset: each "field: value" line sets that field.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            // Returns null for any type but ScriptableObject, while Unity also loads prefabs,
            // textures and clips.
            string file = Folder(path) + ".asset";
            if (!typeof(ScriptableObject).IsAssignableFrom(typeof(T)) || !File.Exists(file)) return null;
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = Path.GetFileName(path);
            foreach (string[] pair in File.ReadLines(file).Select(line => line.Split(':', 2)).Where(pair => pair.Length == 2))
            {
                FieldInfo field = typeof(T).GetField(pair[0].Trim(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                string text = pair[1].Trim();
                field?.SetValue(asset, field.FieldType == typeof(bool) ? text == "1" || text == "true"
                    : Convert.ChangeType(text, field.FieldType, CultureInfo.InvariantCulture));
            }
            return asset;
        }

        /// <summary>
        /// One prefab, not placed in any scene, for each file of Resources/path.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object =>
            typeof(T) != typeof(GameObject) || !Directory.Exists(Folder(path)) ? new T[0]
                : Directory.GetFiles(Folder(path)).OrderBy(file => file, StringComparer.Ordinal)
                    .Select(file => (T)(Object)GameObject.Prefab(Path.GetFileNameWithoutExtension(file))).ToArray();
    }

    public struct LayerMask
    {
        static string[] layers;

        // The layer list of ProjectSettings/TagManager.asset, in Unity's form.
        static string[] Layers => layers ??= File.ReadLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"))
            .SkipWhile(line => line.Trim() != "layers:").Skip(1)
            .TakeWhile(line => line.StartsWith("  -")).Select(line => line.Substring(3).Trim()).ToArray();

        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(Layers, layerName);

        public static string LayerToName(int layer) => layer >= 0 && layer < Layers.Length ? Layers[layer] : "";
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true forever here, while in Unity it turns false when the clip ends or
        /// the source stops.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class AudioListener : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    // Draws nothing: there is no renderer.
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawWireSphere(Vector3 center, float radius) { }

        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
