// plain stand-in for the Unity engine, which cannot run here
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public enum Space { World, Self }
public enum ForceMode { VelocityChange }
public enum KeyCode { Space, Escape }

public class Object
{
    public static T FindObjectOfType<T>() where T : Object => Engine.All<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new();

    // a new object joins the active scene
    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
}

// moves and turns along the world axes
public class Transform : Component
{
    public Vector3 position, eulerAngles;

    /// <summary>
    /// Both Translate and Rotate ignore relativeTo and move along the world axes in this stub,
    /// whereas Unity with Space.Self moves and turns along the object's own rotated axes.
    /// </summary>
    public void Translate(float x, float y, float z, Space relativeTo = Space.Self) => position += new Vector3(x, y, z);
    public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) => eulerAngles += eulers;

    public void LookAt(Vector3 target)
    {
        float x = target.x - position.x, y = target.y - position.y, z = target.z - position.z;
        eulerAngles = new Vector3(-MathF.Atan2(y, MathF.Sqrt(x * x + z * z)), MathF.Atan2(x, z), 0) * (180 / MathF.PI);
    }
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public Vector3 position { get => transform.position; set => transform.position = value; }
    public void AddForce(float x, float y, float z, ForceMode mode) => velocity += new Vector3(x, y, z);
}

// a box around its object's position
public class Collider : Component
{
    public Vector3 size = new Vector3(1, 1, 1);
    public bool isTrigger;

    internal bool Contains(Vector3 p) => Math.Abs(p.x - transform.position.x) <= size.x / 2
        && Math.Abs(p.y - transform.position.y) <= size.y / 2 && Math.Abs(p.z - transform.position.z) <= size.z / 2;
}

public class AudioSource : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public static class Input
{
    // the keys held this frame, which the host sets
    public static HashSet<string> keys = new();
    public static bool GetKey(string name) => keys.Contains(name);
    public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLower());
}

public static class Time
{
    /// <summary>
    /// deltaTime stays 0.02 in every method here and each frame runs FixedUpdate once, while in
    /// Unity Update's deltaTime varies with the frame and FixedUpdate may run zero or several times
    /// a frame.
    /// </summary>
    public static float deltaTime = 0.02f, time;
}

public static class Application
{
    public static int targetFrameRate;
    public static bool quit;
    public static void Quit() => quit = true;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// the engine's part: the frame loop and its physics
public static class Engine
{
    public static List<GameObject> objects = new();
    internal static List<(float time, MonoBehaviour target, string method)> invokes = new();
    static HashSet<(Rigidbody, Collider)> touching = new();
    static HashSet<MonoBehaviour> started = new();

    // the components of a kind on the live objects
    internal static List<T> All<T>() => objects.SelectMany(g => g.components).OfType<T>().ToList();

    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            // a pending scene replaces every object of the active one
            if (SceneManager.pending >= 0)
            {
                objects.Clear();
                invokes.Clear();
                touching.Clear();
                started.Clear();
                SceneManager.active = SceneManager.pending;
                SceneManager.pending = -1;
                SceneManager.scenes[SceneManager.active].build();
            }
            var scripts = All<MonoBehaviour>();
            scripts.Where(started.Add).ToList().ForEach(s => Call(s, "Start"));
            scripts.ForEach(s => Call(s, "FixedUpdate"));
            Physics();
            scripts.ForEach(s => Call(s, "Update"));
            scripts.ForEach(s => Call(s, "LateUpdate"));
            foreach (var due in invokes.Where(v => v.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                Call(due.target, due.method);
            }
            Time.time += Time.deltaTime;
        }
    }

    // calls a script's method by name, with the argument where it takes one
    static void Call(object target, string method, object argument = null)
    {
        var m = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument });
    }

    // rigidbodies fall and move, solid boxes hold them up, and both sides hear of boxes entered, stayed in or left
    static void Physics()
    {
        var now = new HashSet<(Rigidbody, Collider)>();
        foreach (var rb in All<Rigidbody>())
        {
            rb.velocity.y -= 9.81f * Time.deltaTime;
            rb.position += rb.velocity * Time.deltaTime;
            // Each rigidbody is tested as a single point at its position, with its own collider's
            // size ignored, unlike Unity, which overlaps the two shapes.
            foreach (var box in All<Collider>().Where(b => b.gameObject != rb.gameObject && b.Contains(rb.position)))
            {
                if (!box.isTrigger)
                {
                    rb.position = new Vector3(rb.position.x, box.transform.position.y + box.size.y / 2, rb.position.z);
                    rb.velocity.y = Math.Max(rb.velocity.y, 0);
                }
                now.Add((rb, box));
            }
        }
        foreach (var (rb, box) in touching.Except(now).Concat(now))
        {
            // Solid boxes also get the OnTrigger messages here, whereas Unity sends
            // OnCollisionEnter, Stay and Exit when neither collider is a trigger.
            var message = !now.Contains((rb, box)) ? "OnTriggerExit" : touching.Contains((rb, box)) ? "OnTriggerStay" : "OnTriggerEnter";
            rb.gameObject.components.ForEach(c => Call(c, message, box));
            box.gameObject.components.ForEach(c => Call(c, message, rb.GetComponent<Collider>()));
        }
        touching = now;
    }
}
