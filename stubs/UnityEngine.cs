// Stand-in for the Unity engine: only the members the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Numerics;

namespace UnityEngine;

public enum KeyCode { E, Q }

public class TooltipAttribute(string text) : Attribute { }

/// <summary>
/// Unity sets deltaTime itself each frame; in this stub only the caller changes it.
/// </summary>
public static class Time { public static float deltaTime, timeScale = 1; }

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

// Set by whoever runs the frames.
public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<KeyCode> held = new(), pressed = new();
    public static bool rightButton;
    public static float GetAxis(string name) => axes.GetValueOrDefault(name);
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    /// <summary>
    /// Only the right button (1) ever reads as held here, unlike Unity, which reports every button.
    /// </summary>
    public static bool GetMouseButton(int button) => button == 1 && rightButton;
}

// rotation.x is the quaternion's component.
public static class QuaternionX
{
    extension(Quaternion q) { public float x => q.X; }
}

public class GameObject
{
    public static List<GameObject> scene = new();
    public string name;
    public bool activeSelf = true;
    public Transform transform;
    public List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SetActive(bool value) => activeSelf = value;

    public void SendMessage(string method)
    {
        foreach (var c in components)
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.Identity;

    const float Grad = MathF.PI / 180;

    // Degrees about the object's own axes, in Unity's order: z, x, y.
    public void Rotate(float x, float y, float z) =>
        rotation *= Quaternion.CreateFromYawPitchRoll(y * Grad, x * Grad, z * Grad);

    public void Translate(float x, float y, float z) => position += Vector3.Transform(new(x, y, z), rotation);
}

public class MonoBehaviour : Component
{
    /// <summary>
    /// Gives a new object holding only a Transform, unlike Unity, which copies all components of
    /// the original.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
        new(original.name + "(Clone)") { transform = { position = position, rotation = rotation } };
}

public class Animator : Component
{
    readonly Dictionary<int, float> parameters = new();
    public static int StringToHash(string name) => name.GetHashCode();
    public float GetFloat(string name) => parameters.GetValueOrDefault(StringToHash(name));
    public void SetFloat(string name, float value) => parameters[StringToHash(name)] = value;
    public bool GetBool(string name) => GetFloat(name) != 0;
    public void SetBool(string name, bool value) => SetFloat(name, value ? 1 : 0);
    public void SetTrigger(int hash) => parameters[hash] = 1;
}

public class AudioSource : Component
{
    public bool isPlaying;
    /// <summary>
    /// isPlaying stays true until reset by hand, unlike Unity, where it turns false when the clip
    /// ends.
    /// </summary>
    public void Play() => isPlaying = true;
}
