// A plain stand-in for the Unity engine: only the members that src/ and the example host call.
// It has no physics, drawing or frame loop; the example host does the engine's part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Reflection;
using MathNet.Numerics.IntegralTransforms;

namespace UnityEngine
{
    public struct Vector2 { public float x, y; public Vector2(float x, float y) { this.x = x; this.y = y; } }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color grey => new Color(0.5f, 0.5f, 0.5f);
        public static Color white => new Color(1, 1, 1);
        public static Color operator +(Color p, Color q) => new Color(p.r + q.r, p.g + q.g, p.b + q.b, p.a + q.a);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public static class Mathf { public static float Abs(float f) => Math.Abs(f); public static float Max(float p, float q) => Math.Max(p, q); }

    public class Object { public string name; }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public string tag;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A component without the named method is skipped silently here, whereas Unity by default
        /// logs an error when no component receives the message.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>
    /// position is a field here, so the host can set its x or y in place; in Unity
    /// Transform.position is a property that returns a copy, and such an assignment does not
    /// compile.
    /// </summary>
    public class Transform : Component { public Vector3 position; }
    public class Behaviour : Component { public bool enabled = true; }
    public class MonoBehaviour : Behaviour { public static void print(object message) => Console.WriteLine(message); }
    public class Renderer : Component { public bool enabled = true; }
    public class SpriteRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public static Camera main;
        public Color backgroundColor;
        public float orthographicSize = 5;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = 2 * orthographicSize, width = height * Screen.width / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x / Screen.width - 0.5f) * width, centre.y + (position.y / Screen.height - 0.5f) * height, centre.z + position.z);
        }
    }

    public static class Screen { public static int width, height; }
    public static class Time { public static float timeSinceLevelLoad, deltaTime; }
    public enum TouchPhase { Began, Moved, Stationary }
    public struct Touch { public Vector2 position; public TouchPhase phase; }
    public static class Input { public static Touch[] touches = new Touch[0]; public static int touchCount => touches.Length; }
    public static class Application { public static int loadedLevel; }
    public class Texture : Object { public int width, height; public Vector2 texelSize => new Vector2(1f / width, 1f / height); }

    public static class GUI
    {
        /// <summary>
        /// Writes the texture's name and rectangle to the console instead of drawing it.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) => Console.WriteLine($"{image.name} {position.x} {position.y} {position.width} {position.height}");
    }

    // Kept for real: Save writes the values to this file, and they are read back at the next start.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static readonly Dictionary<string, int> values = File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void Save() => File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
    }

    public class Collision2D { public GameObject gameObject; }
    public class Collider2D : Behaviour { }
    public class Rigidbody2D : Component { public Vector2 velocity; }
    public class Material : Object { }
    /// <summary>
    /// Does nothing here, while Unity adds the required component when a component carrying this
    /// attribute is added.
    /// </summary>
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

    public class AudioClip : Object
    {
        internal float[] data;
        public int frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, data = new float[lengthSamples * channels], frequency = frequency };
        }

        public void SetData(float[] data, int offsetSamples) => data.CopyTo(this.data, offsetSamples);
    }

    public enum FFTWindow { Hanning }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        // Magnitudes of the Hanning-windowed transform of the 2 x samples.Length clip samples at the
        // play position, looping; a tone of amplitude A reads about A in its bin.
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            int size = 2 * samples.Length, start = (int)(Time.timeSinceLevelLoad * clip.frequency);
            Complex[] buffer = new Complex[size];
            for (int n = 0; n < size; n++)
            {
                buffer[n] = clip.data[(start + n) % clip.data.Length] * (1 - Math.Cos(2 * Math.PI * n / (size - 1)));
            }
            Fourier.Forward(buffer, FourierOptions.Matlab);
            for (int k = 0; k < samples.Length; k++)
            {
                samples[k] = (float)(buffer[k].Magnitude / samples.Length);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        internal Color tint = Color.white;

        /// <summary>
        /// Sets tint at once and ignores the duration; Unity instead fades the CanvasRenderer's
        /// colour over the duration.
        /// </summary>
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => tint = targetColor;
    }

    public class Text : Graphic { }
    public class RawImage : Graphic { }
}
