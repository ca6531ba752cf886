// Stand-in for the Unity engine, which cannot run here: only the members that src/ calls, doing their
// work plainly. Nothing is drawn and no sound is made. EngineLoop.cs holds the engine's own frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Returns nothing, whereas Unity's StartCoroutine returns a Coroutine object.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineLoop.Resume(routine);
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineLoop.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Matches the exact name over every object of the scene, with no active check and no path
        /// lookup. Unity's GameObject.Find returns only active objects and treats a name containing
        /// '/' as a path.
        /// </summary>
        public static GameObject Find(string name)
        {
            return EngineLoop.objects.Find(o => o.name == name);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        List<Transform> children = new List<Transform>();

        /// <summary>
        /// Only adds this transform to the new parent's children. A null parent throws here, while
        /// Unity accepts null to detach, and any old parent keeps its entry.
        /// </summary>
        public void SetParent(Transform parent)
        {
            parent.children.Add(this);
        }

        /// <summary>
        /// Searches direct children by exact name only, whereas Unity's Transform.Find also accepts
        /// a path containing '/'.
        /// </summary>
        public Transform Find(string name)
        {
            return children.Find(child => child.gameObject.name == name);
        }

        public void Translate(Vector3 translation)
        {
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 vector, float scale)
        {
            return new Vector3(vector.x * scale, vector.y * scale, vector.z * scale);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class GraphicsBuffer
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class BoxCollider2D : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Console.WriteLine(gameObject.name + ": AudioSource plays");
        }
    }

    public static class Resources
    {
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        // Assets are the files of the Resources folder beside the program; one object is kept per name.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!loaded.ContainsKey(path))
            {
                Object asset = null;
                if (Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Length > 0)
                {
                    asset = (Object)Activator.CreateInstance(systemTypeInstance);
                    asset.name = path;
                }
                loaded[path] = asset;
            }
            return loaded[path];
        }
    }

    public static class Input
    {
        public static bool anyKeyDown;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            EngineLoop.Load(sceneName);
        }
    }
}
