// Stand-in for Unity (not Unity's code): the engine's members that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public enum KeyCode { Space, LeftShift }

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        t = Math.Clamp(t, 0, 1);
        return a * (1 - t) + b * t;
    }
    /// <summary>
    /// Prints only x and y with one decimal, where Unity's Vector3 prints all three components.
    /// </summary>
    public override string ToString() => $"({x:F1}, {y:F1})";
}

public struct Quaternion
{
    public static Quaternion identity => new();
    /// <summary>
    /// Ignores the angles and returns identity, where Unity builds the rotation.
    /// </summary>
    public static Quaternion Euler(float x, float y, float z) => identity;
}

public static class Random
{
    static System.Random random = new();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time
{
    public static float timeScale = 1, deltaTime, time;
}

public static class Input
{
    public static HashSet<KeyCode> pressed = new();
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
}

public static class Application
{
    public static bool isPlaying = true;
    public static void Quit() => isPlaying = false;
}

public static class LayerMask
{
    public static List<string> layers = ["Default"];
    public static int GetMask(params string[] layerNames) => layerNames.Sum(name => 1 << layers.IndexOf(name));
}

public class WaitForSeconds(float seconds)
{
    public float seconds = seconds;
}

public class Collision(GameObject gameObject)
{
    public GameObject gameObject = gameObject;
}

public class Transform
{
    public Vector3 position, localScale = new(1, 1, 1);
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag, transform = { position = position, localScale = original.transform.localScale } };
        foreach (var component in original.components) copy.Add((Component)component.MemberwiseClone());
        return copy;
    }
    /// <summary>
    /// Removes the object at once, where Unity destroys it at the end of the frame.
    /// </summary>
    public static void Destroy(GameObject gameObject) => GameObject.scene.Remove(gameObject);
}

public class GameObject
{
    public static List<GameObject> scene = new();
    public string name, tag;
    public int layer;
    public bool activeSelf = true;
    public Transform transform = new();
    public List<Component> components = new();
    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
    }
    public void SetActive(bool value) => activeSelf = value;
    // Sets the serialized fields from name/value pairs, as Unity does from a scene.
    public T Add<T>(T component, params object[] fields) where T : Component
    {
        component.gameObject = this;
        for (var i = 0; i < fields.Length; i += 2)
            component.GetType().GetField((string)fields[i], Engine.Members).SetValue(component, fields[i + 1]);
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(string methodName) => Engine.Run(Engine.Send(this, methodName));
}

// An upright box standing on its object's position, as wide and tall as its localScale, centred in x.
public class Collider : Component
{
    public bool isTrigger;
    internal bool Touches(Vector3 position, Vector3 size)
    {
        var (p, s) = (transform.position, transform.localScale);
        return Math.Abs(position.x - p.x) * 2 <= size.x + s.x && position.y <= p.y + s.y && p.y <= position.y + size.y;
    }
}

public static class Physics
{
    /// <summary>
    /// Tests a box of side 2r just below the position against each collider's box instead of a true
    /// sphere, as Unity would.
    /// </summary>
    public static bool CheckSphere(Vector3 position, float radius, int layerMask) =>
        Engine.All<Collider>().Any(c => (layerMask >> c.gameObject.layer & 1) == 1 && c.Touches(position + Vector3.up * -radius, new(radius * 2, radius * 2, 0)));
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    // Unity's default force mode: one 0.02 s physics step on a mass of 1.
    public void AddForce(Vector3 force) => velocity += force * 0.02f;
    internal void Step()
    {
        velocity.y -= 9.81f * Time.deltaTime;
        transform.position += velocity * Time.deltaTime;
        foreach (var other in Engine.All<Collider>().Where(c => c.gameObject != gameObject && c.Touches(transform.position, transform.localScale)))
        {
            var top = other.transform.position.y + other.transform.localScale.y;
            if (!other.isTrigger && top <= transform.position.y + transform.localScale.y / 2) (transform.position.y, velocity.y) = (top, 0);
            // Sent on every step while the bodies touch, where Unity sends the Enter messages only
            // on the first contact.
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>())
                Engine.Send(behaviour, other.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter", other.isTrigger ? other : new Collision(other.gameObject));
        }
    }
}

public static class Engine
{
    internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    internal static List<(float time, IEnumerator routine)> coroutines = new();
    static HashSet<MonoBehaviour> started = new();

    internal static object Send(object target, string message, params object[] args) => target.GetType().GetMethod(message, Members)?.Invoke(target, args);

    internal static void Run(object routine)
    {
        if (routine is IEnumerator enumerator && enumerator.MoveNext())
            coroutines.Add((Time.time + ((enumerator.Current as WaitForSeconds)?.seconds ?? 0), enumerator));
    }

    internal static IEnumerable<T> All<T>() => GameObject.scene.ToList().Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>());

    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;
        foreach (var behaviour in All<MonoBehaviour>())
        {
            if (started.Add(behaviour)) Run(Send(behaviour, "Start"));
            Send(behaviour, "Update");
        }
        foreach (var body in All<Rigidbody>()) body.Step();
        foreach (var coroutine in coroutines.ToList().Where(c => c.time <= Time.time))
        {
            coroutines.Remove(coroutine);
            Run(coroutine.routine);
        }
        Input.pressed.Clear();
    }
}
