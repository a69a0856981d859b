// Stand-in for the Unity engine: only the members that the scripts and the start call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public class Object
{
    internal bool destroyed;

    internal virtual bool alive => !destroyed;

    /// <summary>
    /// Marks the object gone at once, so == null turns true immediately; Unity delays destruction
    /// until later in the frame.
    /// </summary>
    public static void Destroy(Object obj) => obj.destroyed = true;

    public static T[] FindObjectsOfType<T>() where T : Component => Engine.objects.Where(o => o != null && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

    public static bool operator ==(Object a, Object b) => a is null || !a.alive ? b is null || !b.alive : ReferenceEquals(a, b);

    public static bool operator !=(Object a, Object b) => !(a == b);
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new List<Component>();

    /// <summary>
    /// The name is dropped, while Unity keeps it.
    /// </summary>
    public GameObject(string name)
    {
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    internal override bool alive => !destroyed && (transform.parent is null || transform.parent.gameObject.alive);

    public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

    public bool CompareTag(string tag) => this.tag == tag;

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;

    internal override bool alive => !destroyed && gameObject.alive;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void StartCoroutine(string methodName) => Engine.Step(this, (System.Collections.IEnumerator)Engine.Send(this, methodName));
}

public record WaitForSeconds(float seconds);

public class Transform : Component
{
    public Transform parent;
    public Quaternion rotation;
    Vector3 localPosition;

    public Vector3 position
    {
        // A child's position only adds the parent's position and ignores parent rotation, which
        // Unity applies.
        get => parent is null ? localPosition : parent.position + localPosition;
        set => localPosition = parent is null ? value : value - parent.position;
    }

    public Vector3 eulerAngles
    {
        get => rotation.eulerAngles;
        set => rotation = Quaternion.Euler(value.x, value.y, value.z);
    }

    public Vector3 forward
    {
        get
        {
            float pitch = eulerAngles.x * MathF.PI / 180, yaw = eulerAngles.y * MathF.PI / 180;
            return new Vector3(MathF.Cos(pitch) * MathF.Sin(yaw), -MathF.Sin(pitch), MathF.Cos(pitch) * MathF.Cos(yaw));
        }
    }

    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
}

public class Collider : Component
{
}

public class SphereCollider : Collider
{
    public float radius = 0.5f;
}

public class TextMesh : Component
{
    public string text;
}

public class Camera : Behaviour
{
}
