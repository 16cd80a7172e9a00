// A plain stand-in for the Unity engine: only the members the scripts call; nothing is simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object { public string name; internal string file; }

public class GameObject : Object
{
    internal List<Component> components = new();
    public Transform transform;
    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }
    /// <summary>
    /// Unity runs Awake and OnEnable as soon as a script is added to an active object; this stub
    /// only stores it, so the messages are sent by hand.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }
    public void BroadcastMessage(string methodName)
    {
        foreach (var behaviour in transform.GetComponentsInChildren<Behaviour>().Where(b => b.enabled))
            behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    public T[] GetComponentsInChildren<T>() =>
        gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
    public T GetComponentInParent<T>() where T : Component => GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    // No frames pass: a coroutine runs through at once.
    public void StartCoroutine(IEnumerator routine) { while (routine.MoveNext()) { } }
}

public class WaitForEndOfFrame { }
public class SerializeField : Attribute { }
public class HideInInspector : Attribute { }

public class Transform : Component
{
    Transform parentTransform;
    internal List<Transform> children = new();
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.Euler(0, 0, 0);
    public Transform parent
    {
        get => parentTransform;
        // Keeps the local values, so the world position moves; Unity's parent setter keeps the
        // world position instead.
        set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
    }
    public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }
    public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value.x, value.y, value.z); }
    public Vector3 right => rotation * new Vector3(1, 0, 0);
    public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
}

public record struct Vector2(float x, float y)
{
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public override string ToString() => $"({x:F1}, {y:F1})";
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

public record struct Quaternion(float x, float y, float z, float w)
{
    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        var half = angle * Math.PI / 360;
        var v = axis * (float)Math.Sin(half);
        return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
    }
    // Unity's order: z first, then x, then y.
    public static Quaternion Euler(float x, float y, float z) =>
        AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
    public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
        a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var u = new Vector3(q.x, q.y, q.z);
        var t = Vector3.Cross(u, v) * 2;
        return v + t * q.w + Vector3.Cross(u, t);
    }
    public Vector3 eulerAngles => new Vector3(Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
        Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
        Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
    static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
}

public static class Mathf
{
    public static float Sign(float f) => f >= 0 ? 1 : -1;
    public static float Abs(float f) => Math.Abs(f);
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
}

public record struct Color(float r, float g, float b, float a = 1)
{
    public static Color white => new Color(1, 1, 1);
    public static Color black => new Color(0, 0, 0);
    public static Color Lerp(Color a, Color b, float t)
    {
        t = Mathf.Clamp(t, 0, 1);
        return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }
}

public record struct Color32(byte r, byte g, byte b, byte a)
{
    static byte Byte(float f) => (byte)Math.Round(Mathf.Clamp(f, 0, 1) * 255);
    public static implicit operator Color32(Color c) => new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));
    public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    public static Color32 Lerp(Color32 a, Color32 b, float t) => Color.Lerp(a, b, t);
    public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
}

public struct JointMotor { public float targetVelocity, force; }
public class HingeJoint : Component { public JointMotor motor; public Vector3 axis; }

public class Rigidbody : Component
{
    public Vector3 velocity, angularVelocity;
    /// <summary>
    /// Spin is taken about transform.position here; Unity takes it about the body's centre of mass.
    /// </summary>
    public Vector3 GetPointVelocity(Vector3 worldPoint) => velocity + Vector3.Cross(angularVelocity, worldPoint - transform.position);
}

public class Mesh : Object { public Vector3[] vertices; public Color[] colors; }
public class Sprite : Object { }
public class Texture : Object { }
public class TextAsset : Object { public string text => File.ReadAllText(file); }

public static class Resources
{
    // The file at path, any extension, in the Resources folder beside the program.
    public static T Load<T>(string path) where T : Object, new()
    {
        var folder = new DirectoryInfo(Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path)));
        var found = folder.Exists ? folder.GetFiles(Path.GetFileName(path) + ".*").FirstOrDefault() : null;
        return found == null ? null : new T { name = Path.GetFileNameWithoutExtension(found.Name), file = found.FullName };
    }
}

/// <summary>
/// Screen.width, Time.deltaTime and Application.systemLanguage are settable here; in Unity they are
/// read-only.
/// </summary>
public static class Screen { public static int width; }
public static class Time { public static float deltaTime; }
public enum SystemLanguage { English, Turkish }
public static class Application { public static SystemLanguage systemLanguage; }

/// <summary>
/// Writes to Console.Out, which the tests redirect to capture it; Unity sends the message to its
/// own log.
/// </summary>
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
