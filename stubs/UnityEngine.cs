// Stand-in for the Unity engine (UnityEngine): plain objects, components and assets, nothing drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Only a null reference gives false here; Unity also gives false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null);
        /// <summary>
        /// A Material becomes a new Material with a copy of its properties, but anything else gets
        /// a shallow member copy, unlike Unity, which clones a GameObject with its components and
        /// children.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
            => (T)(original is Material material ? new Material(material) : original.MemberwiseClone());
    }

    public class ScriptableObject : Object { }
    public class MonoBehaviour : Component { }
    public class Renderer : Component { }
    public class Mesh : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { internal Color[] pixels; }
    public class Sprite : Object { public Texture2D texture { get; internal set; } }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Appends to the new parent only, and the old parent keeps the child, unlike Unity, which
        /// moves the child and unparents it on null; here a null parent throws.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        /// <summary>Adds the component and runs its Awake at once, as the engine does.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(true).FirstOrDefault();

        /// <summary>This object's components, then each child's in order, depth first.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
            => components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1f, 1f, 1f);
        public static Color magenta => new Color(1f, 0f, 1f);
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        internal Material() { }
        public Material(Material source) { name = source.name; properties = new Dictionary<string, object>(source.properties); }
        public void SetColor(string property, Color color) => properties[property] = color;
        public void SetFloat(string property, float value) => properties[property] = value;
        public void SetTexture(string property, Texture texture) => properties[property] = texture;
        public Texture GetTexture(string property) => properties.TryGetValue(property, out var value) ? value as Texture : null;
    }

    /// <summary>Reads a placeholder bundle: one asset a line, "Material name texture-property …", "Mesh name" or "Sprite name".</summary>
    public class AssetBundle : Object
    {
        readonly List<Object> assets = new List<Object>();

        public static AssetBundle LoadFromStream(Stream stream)
        {
            var bundle = new AssetBundle();
            using (var reader = new StreamReader(stream))
            {
                for (var line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    var words = line.Split(' ');
                    var material = words[0] == "Material" ? new Material() : null;
                    foreach (var property in words.Skip(2))
                    {
                        material.SetTexture(property, new Texture2D { name = words[1] + property });
                    }
                    var asset = material ?? (words[0] == "Sprite" ? new Sprite { texture = new Texture2D { name = words[1] } } : (Object)new Mesh());
                    asset.name = words[1];
                    bundle.assets.Add(asset);
                }
            }
            return bundle;
        }

        public T LoadAsset<T>(string name) where T : Object => assets.OfType<T>().FirstOrDefault(asset => asset.name == name);
    }

    /// <summary>Serves what the game ships as resources (its content is in the game stand-in).</summary>
    public static partial class Resources
    {
        public static T Load<T>(string path) where T : Object => content.TryGetValue(path, out var asset) ? asset as T : null;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to the standard error stream instead of Unity's log.
        /// </summary>
        public static void LogWarning(object message) => Console.Error.WriteLine("[Warning] " + message);
    }
}

namespace UnityEngine.Rendering { public enum ShadowCastingMode { Off, On } }
namespace UnityEngine.AddressableAssets { public static class Addressables { } }
namespace UnityEngine.Events { public class UnityEvent { } }
namespace UnityEngine.Networking { public class NetworkBehaviour { } }
