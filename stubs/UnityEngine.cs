// A plain stand-in for the Unity engine: only what CharacterC and the example call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 back => new(0, 0, -1);
    public static Vector3 right => new(1, 0, 0);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);

    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

    public override string ToString() => $"({x + 0:F2}, {y + 0:F2}, {z + 0:F2})";
}

public record struct Quaternion(float x, float y, float z, float w)
{
    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        var sin = MathF.Sin(angle * MathF.PI / 360);
        return new(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(angle * MathF.PI / 360));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
        a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
        return new(turned.x, turned.y, turned.z);
    }
}

public record struct Ray(Vector3 origin, Vector3 direction);

public class Transform
{
    public Vector3 position;
    public Quaternion localRotation = new(0, 0, 0, 1);
}

public class GameObject(string name)
{
    public string name = name, tag;
    public Transform transform = new();
    public readonly List<Component> components = new();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        component.SendMessage("Awake");
        return component;
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() where T : Component => (T)gameObject.components.Find(component => component is T);

    /// <summary>
    /// Only this object's own components are searched here, unlike Unity, which also searches the
    /// object's children.
    /// </summary>
    public T GetComponentInChildren<T>() where T : Component => GetComponent<T>();

    /// <summary>
    /// The method is invoked on this one component only, unlike Unity, which calls it on every
    /// MonoBehaviour on the GameObject.
    /// </summary>
    public void SendMessage(string methodName) =>
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class MonoBehaviour : Component
{
}

public class Camera : Component
{
    // An 800 x 600 screen with a 60 degree vertical field of view.
    public Ray ScreenPointToRay(Vector3 point)
    {
        var tan = MathF.Tan(MathF.PI / 6);
        var direction = transform.localRotation * new Vector3((point.x / 400 - 1) * tan * 4 / 3, (point.y / 300 - 1) * tan, 1);
        return new(transform.position, direction * (1 / MathF.Sqrt(Vector3.Dot(direction, direction))));
    }
}

// Every collider is a sphere of radius 0.5 around its object.
public class Collider : Component
{
    public Collider() => Physics.colliders.Add(this);
}

public class Rigidbody : Component
{
    /// <summary>
    /// The force is only printed here, unlike Unity, where the body's motion changes.
    /// </summary>
    public void AddForce(Vector3 force) => Console.WriteLine($"{gameObject.name} pushed from {transform.position} by {force}");
}

public record struct RaycastHit(Collider collider)
{
    public Transform transform => collider.transform;
}

public static class Physics
{
    public static readonly List<Collider> colliders = new();

    public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance)
    {
        var count = 0;
        foreach (var collider in colliders)
        {
            var offset = collider.transform.position + -ray.origin;
            var along = Vector3.Dot(offset, ray.direction);
            var aside = offset + ray.direction * -along;
            if (count < results.Length && along >= 0 && along <= maxDistance && Vector3.Dot(aside, aside) <= 0.25F)
                results[count++] = new(collider);
        }
        return count;
    }
}

public record AudioClip(string name);

public class AudioSource
{
    public AudioClip clip;

    public void PlayOneShot(AudioClip clip) => Console.WriteLine(clip.name);
}

public static class Input
{
    public static Vector3 mousePosition;
    public static Vector3 mouseAxes;
    public static readonly bool[] buttons = new bool[2], buttonsDown = new bool[2];

    public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseAxes.x : mouseAxes.y;
    public static bool GetMouseButton(int button) => buttons[button];
    public static bool GetMouseButtonDown(int button) => buttonsDown[button];
}

public static class Debug
{
    /// <summary>
    /// Nothing is drawn here, unlike Unity, which draws the line in the Scene view.
    /// </summary>
    public static void DrawRay(Vector3 start, Vector3 direction)
    {
    }
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}
