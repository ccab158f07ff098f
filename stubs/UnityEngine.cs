// Stand-in for the Unity engine: the members that are called, with Unity's null after Destroy and a
// plain frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    private static readonly List<(Object target, float time)> pending = new();
    private bool destroyed;

    public string name { get; set; }

    // A destroyed object compares equal to null, as in Unity.
    public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object other) => other is Object o && this == o;
    public override int GetHashCode() => base.GetHashCode();

    // The placeholder bundle's prefabs are blank, so a clone takes only the name that Unity gives it.
    public static GameObject Instantiate(GameObject original, Transform parent = null)
    {
        var clone = new GameObject(original.name + "(Clone)");
        clone.transform.SetParent(parent);
        return clone;
    }

    public static void Destroy(Object obj, float t = 0)
    {
        if (t > 0)
            pending.Add((obj, Time.time + t));
        else
            obj.Release();
    }

    internal virtual void Release() => destroyed = true;

    internal static void ReleaseDue()
    {
        foreach (var due in pending.Where(p => p.time <= Time.time).ToList())
        {
            pending.Remove(due);
            due.target.Release();
        }
    }
}

public class GameObject : Object
{
    private static readonly List<GameObject> all = new();
    internal readonly List<Component> components = new();

    public GameObject() : this("New Game Object")
    {
    }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;

    public static GameObject Find(string name) => all.FirstOrDefault(o => o != null && o.activeSelf && o.name == name);

    // Awake runs when a behaviour is added to an active object, or when its object is made active.
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        if (activeSelf)
            (component as MonoBehaviour)?.Wake();
        return component;
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
        if (value)
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Wake();
    }

    internal override void Release()
    {
        base.Release();
        foreach (var component in components)
            component.Release();
        foreach (var child in transform.children)
            child.gameObject.Release();
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : Component => gameObject.components.OfType<T>().FirstOrDefault(c => c != null);

    public T[] GetComponentsInChildren<T>() where T : Component =>
        gameObject.components.OfType<T>().Concat(transform.children.SelectMany(child => child.GetComponentsInChildren<T>())).ToArray();
}

// Placement is kept as it is set, without the parent's: the mod places only root objects in the
// world, and turns objects under an unturned bracken.
public class Transform : Component
{
    internal readonly List<Transform> children = new();

    public Vector3 localPosition { get; set; }
    public Vector3 position { get => localPosition; set => localPosition = value; }
    public Quaternion rotation { get; set; }
    public Vector3 localScale { get; set; } = new(1, 1, 1);

    public void SetParent(Transform parent) => parent?.children.Add(this);

    public Transform Find(string name) => children.FirstOrDefault(child => child != null && child.gameObject.name == name);
}

public class MonoBehaviour : Component
{
    private static readonly List<MonoBehaviour> awake = new();
    private bool started;

    internal void Wake()
    {
        if (awake.Contains(this))
            return;
        awake.Add(this);
        Call("Awake");
    }

    private void Call(string message) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

    // Stands in for the engine's player loop: each frame runs Start on a behaviour's first frame and
    // Update on every frame, then destroys what Destroy(obj, t) has made due.
    public static void RunFrames(float seconds)
    {
        for (float end = Time.time + seconds; Time.time < end; Time.time += Time.deltaTime)
        {
            foreach (var behaviour in awake.Where(b => b != null && b.gameObject.activeSelf).ToList())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                behaviour.Call("Update");
            }
            ReleaseDue();
        }
    }
}

public class Renderer : Component
{
    public bool enabled { get; set; } = true;
}

public class AudioSource : Component
{
    public AudioClip clip { get; set; }
}

public class AudioClip : Object
{
}

// Reads the placeholder bundle: plain text, one asset path a line. A listed path loads a blank asset
// of the asked type named after its file; any other path gives null, as in Unity.
public class AssetBundle : Object
{
    // As in the engine, each load reads the stream, which must stay open while the bundle is loaded.
    private Stream stream;

    public static AssetBundle LoadFromStream(Stream stream) => new() { stream = stream };

    public T LoadAsset<T>(string name) where T : Object, new()
    {
        stream.Position = 0;
        var paths = new StreamReader(stream, leaveOpen: true).ReadToEnd().Split('\n', StringSplitOptions.TrimEntries);
        return paths.Contains(name) ? new T { name = Path.GetFileNameWithoutExtension(name) } : null;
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

    public override string ToString() => $"({x}, {y}, {z})";
}

// Keeps the Euler angles that it is made from, each brought into [0, 360) as the engine reports them.
public struct Quaternion
{
    public Vector3 eulerAngles { get; private set; }

    public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = new(Wrap(x), Wrap(y), Wrap(z)) };
    public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
    private static float Wrap(float angle) => (angle % 360 + 360) % 360;
}

public static class Random
{
    private static readonly System.Random random = new();

    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

public static class Time
{
    // A steady 60 frames a second.
    public static float deltaTime => 1 / 60f;
    public static float time { get; internal set; }
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}
