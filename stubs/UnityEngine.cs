//Plain stand-in for the Unity engine: only the members that the game and its start call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;

    public T GetComponentInParent<T>()  //This object, then its parents.
    {
        var found = GetComponent<T>();
        return found != null || transform.parent == null ? found : transform.parent.GetComponentInParent<T>();
    }
}

public class MonoBehaviour : Component { }
public class Collider : Component { }
public class AudioClip { public string name; }

public class GameObject
{
    private List<Component> components = new();
    public Transform transform;
    public string tag;
    public bool activeSelf = true;

    public GameObject() { transform = AddComponent<Transform>(); }
    public void SetActive(bool value) { activeSelf = value; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// Tries every component and quietly skips those without the method, unlike Unity, which by
    /// default reports a message that has no receiver.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components.ToArray())
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, value == null ? null : new[] { value });
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Transform parent;
}

public class RectTransform : Transform { }

public class Animation : Component
{
    private string playing;  //One clip at a time.
    public void Play(string name) { playing = name; }
    public void Stop() { playing = null; }
    public void Stop(string name) { if (playing == name) playing = null; }
    public bool IsPlaying(string name) => playing == name;
}

public class AudioSource : Component
{
    public List<AudioClip> played = new();
    public void PlayOneShot(AudioClip clip) { played.Add(clip); }
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => $"({x}, {y}, {z})";
}

public record struct Quaternion(Vector3 eulerAngles)
{
    public static Quaternion identity => default;
    public static Quaternion Euler(float x, float y, float z) => new Quaternion(new Vector3(x, y, z));
}

public static class Time
{
    /// <summary>
    /// Writable here so callers can move the clock; in Unity, Time.time is read-only and advanced
    /// by the engine.
    /// </summary>
    public static float time;
    public static float timeScale = 1;
}
