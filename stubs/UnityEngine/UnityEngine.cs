// A stand-in for the Unity engine, not Unity: the members that the scripts call, and PlayerLoop, which plays their frames.
#pragma warning disable CS0660, CS0661
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2(float x, float y)
{
    public float x = x, y = y;

    public static Vector2 up => new(0, 1);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public static Vector3 right => new(1, 0, 0);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 down => new(0, -1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
    public static Quaternion identity;
}

public enum KeyCode
{
    A,
    D,
    W,
    Space
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
}

public static class Time
{
    public static float time;
    public static float fixedDeltaTime = 0.02f;
}

public static class Input
{
    internal static KeyCode[] held = { }, previous = { };

    /// <summary>
    /// axisName is ignored and every axis reads A and D, unlike Unity, which looks the axis up by
    /// name.
    /// </summary>
    public static float GetAxisRaw(string axisName) => (held.Contains(KeyCode.D) ? 1 : 0) - (held.Contains(KeyCode.A) ? 1 : 0);

    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);
}

public static class Application
{
    public static event Action quitting;

    public static void Quit() => quitting?.Invoke();
}

public class Object
{
    public string name;
    internal bool destroyed;

    // Unity's null: a destroyed object and its components equal null.
    static bool IsNull(Object o) => o is null || ((o as Component)?.gameObject ?? o).destroyed;

    public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    /// <summary>
    /// Marks the object at once, so it equals null right away, unlike Unity, which destroys it only
    /// after the current update loop; Frame drops it from the scene at its end.
    /// </summary>
    public static void Destroy(Object obj) => obj.destroyed = true;

    /// <summary>
    /// Unlike Unity, the copy keeps neither the tag nor the scale of the original, and rotation is
    /// ignored.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new GameObject(original.name + "(Clone)");
        copy.transform.position = position;
        foreach (Component component in original.components)
        {
            copy.Add((Component)component.MemberwiseClone());
        }
        return copy;
    }

    public static T FindObjectOfType<T>() where T : Object => PlayerLoop.Components<T>().FirstOrDefault(c => c != null);
}

public class GameObject : Object
{
    public string tag;
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        PlayerLoop.scene.Add(this);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    internal Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 localScale = new(1, 1, 1);
}

public class MonoBehaviour : Component
{
    internal bool started;

    // Found by name, private ones too; none to a destroyed object.
    internal void Message(string methodName, params object[] args) =>
        (this == null ? null : GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))?.Invoke(this, args);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;

    public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;
}

public class Collider2D : Component
{
    public Vector2 size;
    public bool isTrigger;

    internal bool Holds(Vector2 point, Vector2 margin) =>
        Mathf.Abs(point.x - transform.position.x) * 2 < size.x + margin.x && Mathf.Abs(point.y - transform.position.y) * 2 < size.y + margin.y;
}

public struct RaycastHit2D
{
    public Collider2D collider;

    public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
}

public static class Physics2D
{
    // The first box along the ray that does not hold its origin.
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
    {
        RaycastHit2D hit = default;
        for (float d = distance; d >= 0; d -= 0.001f)
        {
            hit.collider = PlayerLoop.Components<Collider2D>().FirstOrDefault(b => b.Holds(origin + direction * d, default) && !b.Holds(origin, default)) ?? hit.collider;
        }
        return hit;
    }
}

public class Animator : Component
{
    readonly Dictionary<string, bool> bools = new();

    public void SetBool(string name, bool value) => bools[name] = value;

    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    /// <summary>
    /// Writes the clip's name to the console instead of playing it.
    /// </summary>
    public void PlayOneShot(AudioClip clip) => Console.WriteLine(clip.name);
}

public class Camera : Component
{
    public static Camera main => FindObjectOfType<Camera>();
}

public static class PlayerLoop
{
    public static readonly List<GameObject> scene = new();

    // One frame with these keys held: Start, Update, FixedUpdate, then one physics step: no gravity, no collision response.
    public static void Frame(params KeyCode[] held)
    {
        Input.previous = Input.held;
        Input.held = held;
        MonoBehaviour[] scripts = Components<MonoBehaviour>();
        foreach (MonoBehaviour script in scripts.Where(s => !s.started))
        {
            script.started = true;
            script.Message("Start");
        }
        foreach (string message in new[] { "Update", "FixedUpdate" })
        {
            foreach (MonoBehaviour script in scripts)
            {
                script.Message(message);
            }
        }
        foreach (Rigidbody2D body in Components<Rigidbody2D>())
        {
            body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.fixedDeltaTime;
        }
        Collider2D[] boxes = Components<Collider2D>();
        foreach (Collider2D a in boxes)
        {
            // Sent on every frame the boxes overlap, unlike Unity, which sends OnTriggerEnter2D
            // only on the frame they start touching.
            foreach (Collider2D b in boxes.Where(b => b != a && (a.isTrigger || b.isTrigger) && a.Holds(b.transform.position, b.size)))
            {
                foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>())
                {
                    script.Message("OnTriggerEnter2D", b);
                }
            }
        }
        Time.time += Time.fixedDeltaTime;
        scene.RemoveAll(o => o.destroyed);
    }

    internal static T[] Components<T>() => scene.SelectMany(o => o.components).OfType<T>().ToArray();
}
