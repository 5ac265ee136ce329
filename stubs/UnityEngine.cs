// A stand-in for Unity: what the scripts call, and the loop that runs them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.Math;

namespace UnityEngine;

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
    {
        GameObject copy = new GameObject { tag = original.tag };
        original.components.Skip(1).ToList().ForEach(c => copy.Add((Component)c.MemberwiseClone()));
        copy.transform.position = position;
        copy.transform.parent = parent;
        return copy;
    }

    /// <summary>
    /// The object is removed at once, while Unity's Destroy takes effect at the end of the current
    /// frame.
    /// </summary>
    public static void Destroy(GameObject obj) => Engine.objects.Remove(obj);

    public static T[] FindObjectsOfType<T>() => Engine.objects.Where(o => o.live).SelectMany(o => o.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject()
    {
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    internal bool live => activeSelf && Engine.objects.Contains(this) && (transform.parent?.gameObject.live ?? true);

    internal Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => activeSelf = value;

    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.live && o.tag == tag).ToArray();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Transform parent;
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
}

public static class Engine
{
    internal static List<GameObject> objects = new();
    static HashSet<MonoBehaviour> started = new();
    static List<(MonoBehaviour owner, IEnumerator routine, float wait)> routines = new();

    internal static void Resume(MonoBehaviour owner, IEnumerator routine, float wait = 0f)
    {
        if (wait > 0f || routine.MoveNext())
        {
            routines.Add((owner, routine, wait > 0f ? wait : (routine.Current as WaitForSeconds)?.seconds ?? 0f));
        }
    }

    public static void Frame(float dt)
    {
        Time.deltaTime = dt * Time.timeScale;
        Physics2D.Step();
        MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
        Call(scripts.Where(started.Add), "Start");
        Call(scripts.Where(started.Contains), "Update");
        var due = routines.Where(r => r.owner.gameObject.live).ToList();
        routines.Clear();
        due.ForEach(r => Resume(r.owner, r.routine, r.wait - Time.deltaTime));
        Call(scripts, "LateUpdate");
        Input.keyDown = null;
    }

    /// <summary>
    /// Only non-public instance methods are found here; Unity also calls public Start, Update and
    /// other messages.
    /// </summary>
    internal static void Call(IEnumerable<MonoBehaviour> scripts, string message, params object[] args) =>
        scripts.Where(s => s.gameObject.live).ToList().ForEach(s =>
            s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(s, args));
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class Collider2D : Component
{
    public Vector2 size = new(1f, 1f);
    public bool isTrigger;

    internal bool Overlaps(Vector2 at, Vector2 other) =>
        Abs(at.x - transform.position.x) < (size.x + other.x) / 2 && Abs(at.y - transform.position.y) < (size.y + other.y) / 2;
}

public static class Physics2D
{
    /// <summary>
    /// Pairs in entered are never removed, so a trigger enters once per pair, while Unity reports a
    /// new enter after the colliders have separated.
    /// </summary>
    static HashSet<(Collider2D, Collider2D)> ignored = new(), entered = new();

    public static bool Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) =>
        Object.FindObjectsOfType<Collider2D>().Any(c => (layerMask & 1 << c.gameObject.layer) != 0
            && Enumerable.Range(0, 101).Any(i => c.Overlaps(new(origin.x + direction.x * distance * i / 100, origin.y + direction.y * distance * i / 100), default)));

    /// <summary>
    /// Passing false does nothing here, while Unity restores the collision, and only the pair in
    /// this order is ignored.
    /// </summary>
    public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore)
    {
        if (ignore)
        {
            ignored.Add((collider1, collider2));
        }
    }

    internal static void Step()
    {
        foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
        {
            Collider2D own = body.GetComponent<Collider2D>();
            Transform t = body.transform;
            body.velocity.y -= 9.81f * Time.deltaTime;
            t.position += new Vector3(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime);
            foreach (Collider2D other in Object.FindObjectsOfType<Collider2D>()
                .Where(c => c != own && !ignored.Contains((own, c)) && own.Overlaps(c.transform.position, c.size)))
            {
                if (!other.isTrigger)
                {
                    t.position = new Vector3(t.position.x, other.transform.position.y + (other.size.y + own.size.y) / 2, t.position.z);
                    body.velocity.y = 0f;
                }
                else if (entered.Add((own, other)))
                {
                    Engine.Call(body.gameObject.components.OfType<MonoBehaviour>(), "OnTriggerEnter2D", other);
                }
            }
        }
    }
}

public record struct Vector2(float x, float y)
{
    public static Vector2 down => new(0f, -1f);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Vector3(float x, float y, float z = 0f)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
}

public struct Quaternion
{
    public static Quaternion identity;
}

public record struct Color(float r, float g, float b, float a = 1f)
{
    public static Color red => new(1f, 0f, 0f);
    public static Color green => new(0f, 1f, 0f);
    public static Color blue => new(0f, 0f, 1f);

    /// <summary>
    /// Prints plain numbers, RGBA(1, 0, 0, 1), where Unity's Color prints three decimals.
    /// </summary>
    public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
}

public record struct LayerMask(int value)
{
    public static implicit operator int(LayerMask mask) => mask.value;
}

public enum KeyCode { Space, C }

public static class Time
{
    public static float deltaTime, timeScale = 1f;
}

public static class Input
{
    public static KeyCode? keyDown;

    public static bool GetKeyDown(KeyCode key) => keyDown == key;
}

/// <summary>
/// Floats are kept in memory only, so nothing persists past the process, unlike Unity's stored
/// preferences.
/// </summary>
public static class PlayerPrefs
{
    static Dictionary<string, float> floats = new();

    public static float GetFloat(string key, float defaultValue = 0f) => floats.GetValueOrDefault(key, defaultValue);
    public static void SetFloat(string key, float value) => floats[key] = value;
    public static void DeleteAll() => floats.Clear();
}

public static class Random
{
    static System.Random random = new();

    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

public record WaitForSeconds(float seconds);

public static class Application
{
    public static bool quitRequested;

    public static void Quit() => quitRequested = true;
}

public class Animator : Component
{
    /// <summary>
    /// An empty body: no parameter is set, unlike Unity's Animator.
    /// </summary>
    public void SetBool(string name, bool value)
    {
    }
}

public class SpriteRenderer : Component
{
    public Color color;
}

public class ParticleSystem : Component
{
    public Color startColor;

    public void Play()
    {
    }
}

public class AudioSource : Component
{
    public float volume = 1f;

    public void Play()
    {
    }
}
