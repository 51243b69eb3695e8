// Stands in for the Unity engine: only what src/ calls, and its frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Only a GameObject can be destroyed in this stub; Unity also takes components.
    /// </summary>
    public static void Destroy(Object obj, float t) => ((GameObject)obj).end = Engine.time + t;

    /// <summary>
    /// The rotation is ignored and the copy gets only the tag, the position and shallow copies of
    /// the components, where Unity copies the whole object, rotation included.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject { tag = original.tag, transform = new() { position = position } };
        foreach (var c in original.components) copy.Add((Component)c.MemberwiseClone());
        return copy;
    }
}

public class GameObject : Object
{
    public string tag;
    public Transform transform = new();
    public List<Component> components = new();
    internal double end = double.MaxValue;

    public GameObject() => Engine.objects.Add(this);

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() => Add(new T());

    internal T Add<T>(T c) where T : Component
    {
        c.gameObject = this;
        components.Add(c);
        Engine.Send(c, "Awake");
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { internal bool started; }
public class Transform { public Vector3 position; }
/// <summary>
/// A new renderer starts disabled here; in Unity it starts enabled.
/// </summary>
public class SpriteRenderer : Component { public bool enabled; }
public class Collider2D : Component { }
public class Collision2D { public GameObject gameObject; }
public class AudioClip : Object { public string name; }
public struct Quaternion { public static Quaternion identity; }
public enum ForceMode2D { Impulse }
public enum KeyCode { Space, R, Mouse0 }

public record struct Vector2(float x, float y)
{
    public static Vector2 zero => new();
    public static Vector2 up => new(0, 1);
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
}

public class Rigidbody2D : Component
{
    /// <summary>
    /// Gravity scale starts at 0 here, where Unity's default is 1, and AddForce ignores mass and
    /// mode.
    /// </summary>
    public float gravityScale;
    public Vector2 velocity;
    public void AddForce(Vector2 force, ForceMode2D mode) { velocity.x += force.x; velocity.y += force.y; }
}

public class AudioSource : Component
{
    public float volume = 1;
    // The sound device: one line a clip.
    public void PlayOneShot(AudioClip clip) => Console.WriteLine($"sound {clip?.name} volume {volume}");
}

public static class Resources
{
    public static Object Load(string path, Type type) => File.Exists($"{AppContext.BaseDirectory}Resources/{path}.wav") ? new AudioClip { name = Path.GetFileName(path) } : null;
}

public static class Input
{
    public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    public static bool GetMouseButtonDown(int button) => Engine.keys.Contains(KeyCode.Mouse0 + button);
}

public static class Time { public static float deltaTime, timeScale = 1; }

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class PlayerPrefs
{
    /// <summary>
    /// Values live only in memory, where Unity saves them between runs.
    /// </summary>
    static Dictionary<string, int> values = new();
    public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => values[key] = value;
}

// The frame loop; Touch stands in for contact detection.
public static class Engine
{
    public static List<GameObject> objects = new();
    public static double time;
    public static List<KeyCode> keys;
    public static Action next;

    public static void Send(object script, string message, params object[] args) =>
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

    public static void Frame(float length, List<KeyCode> pressed)
    {
        if (next != null)
        {
            objects.Clear();
            next();
            next = null;
        }
        keys = pressed;
        Time.deltaTime = length * Time.timeScale;
        var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        foreach (var s in scripts.Where(s => !s.started))
        {
            s.started = true;
            Send(s, "Start");
        }
        foreach (var s in scripts) Send(s, "Update");
        foreach (var rb in objects.SelectMany(o => o.components.OfType<Rigidbody2D>()))
        {
            rb.velocity.y -= 9.81f * rb.gravityScale * Time.deltaTime;
            rb.transform.position += new Vector3(rb.velocity.x, rb.velocity.y, 0) * Time.deltaTime;
        }
        time += Time.deltaTime;
        objects.RemoveAll(o => o.end <= time);
    }

    public static void Touch(GameObject obj, GameObject other, bool trigger)
    {
        foreach (var s in obj.components.OfType<MonoBehaviour>())
            if (trigger) Send(s, "OnTriggerEnter2D", new Collider2D { gameObject = other });
            else Send(s, "OnCollisionEnter2D", new Collision2D { gameObject = other });
    }
}
