// Stand-in for the Unity engine: only the members that src/ and example/ use. No renderer, physics
// or device: input, screen and time are values the host sets; what is seen or heard is a printed line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unity copies every component and adds (Clone) to the name. This stub instead gives a
        /// bare GameObject with the same name and position, and it ignores rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Console.WriteLine(original.name + " appears at (" + position.x + ", " + position.y + ")");
            GameObject copy = new GameObject(original.name);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// An empty body: nothing is destroyed here, unlike Unity, which removes the object.
        /// </summary>
        public static void Destroy(Object obj) { }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public string tag;
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class MonoBehaviour : Component
    {
        // Runs the routine through at once: a WaitForSeconds holds that long, other yields not at all.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
                if (routine.Current is WaitForSeconds wait)
                    Thread.Sleep((int)(wait.seconds * 1000));
        }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new Vector3();
    }

    /// <summary>
    /// Keeps the euler angles exactly as given, so a turn below zero stays negative, unlike Unity,
    /// which reports them in 0 to 360.
    /// </summary>
    public record struct Quaternion(Vector3 eulerAngles)
    {
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion(new Vector3(x, y, z)); }
    }

    public record struct Color(float r, float g, float b)
    {
        public static Color white => new Color(1, 1, 1);
        public static Color black => new Color();
    }

    public record struct Rect(float x, float y, float width, float height);

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!mute) Console.WriteLine("Sound " + clip.name + " at volume " + volumeScale);
        }
    }

    public class Rigidbody2D : Component { public Vector2 velocity; }
    public class SpriteRenderer : Component { public Color color; }
    public class TextMesh : Component { public string text; }
    public class Collision2D { public GameObject gameObject; }

    /// <summary>
    /// Kept in memory only, unlike Unity, which saves them between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.GetValueOrDefault(key); }

        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static string loadedLevelName;

        public static void OpenURL(string url) { Console.WriteLine("Open " + url); }
        /// <summary>
        /// Only records the name, unlike Unity, which loads that scene.
        /// </summary>
        public static void LoadLevel(string name) { loadedLevelName = name; }
    }

    public static class Input
    {
        public static bool buttonHeld;
        public static Vector3 mousePosition;
        public static bool GetMouseButton(int button) { return button == 0 && buttonHeld; }
    }

    public static class Screen { public static int width, height; }
    public static class Time { public static float deltaTime; }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public Sprite sprite; }
}
