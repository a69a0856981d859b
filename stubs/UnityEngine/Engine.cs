// Stand-in for the Unity engine: player loop (Engine.Frame runs one frame), clock, dice and keyboard.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    internal static List<GameObject> objects = new List<GameObject>();
    static List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
    static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        Call("Start", false);
        SphereCollider[] colliders = Object.FindObjectsOfType<SphereCollider>();
        // Any two sphere colliders on different objects count as touching when their centres are
        // closer than the sum of their radii. Unity sends trigger messages only when a trigger
        // collider and a Rigidbody are involved.
        var now = colliders.SelectMany((a, i) => colliders.Skip(i + 1).Where(b => b.gameObject != a.gameObject
            && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in now.Except(touching))
            Message(a, b, "OnTriggerEnter");
        foreach (var (a, b) in touching.Except(now).Where(p => colliders.Contains(p.Item1) && colliders.Contains(p.Item2)))
            Message(a, b, "OnTriggerExit");
        touching = now;
        Call("Update", true);
        foreach (var coroutine in coroutines.Where(c => c.resumeAt <= Time.time).ToList())
        {
            coroutines.Remove(coroutine);
            if (coroutine.owner != null)
                Step(coroutine.owner, coroutine.routine);
        }
        Call("LateUpdate", true);
        objects.RemoveAll(o => o == null);
        Input.pressed.Clear();
        Input.inputString = "";
    }

    public static void Clear()
    {
        objects.Clear();
        coroutines.Clear();
        touching.Clear();
        Input.held.Clear();
    }

    internal static void Step(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
            coroutines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    internal static object Send(MonoBehaviour behaviour, string methodName, params object[] args) =>
        behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);

    static void Call(string methodName, bool started)
    {
        foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.started == started))
            if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.started = true;
                Send(behaviour, methodName);
            }
    }

    static void Message(SphereCollider a, SphereCollider b, string methodName)
    {
        foreach (var (from, other) in new[] { (a, b), (b, a) })
            foreach (MonoBehaviour behaviour in from.gameObject.components.OfType<MonoBehaviour>())
                Send(behaviour, methodName, other);
    }
}

public enum KeyCode { Return, UpArrow, DownArrow, RightArrow, LeftArrow }

public static class Input
{
    public static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
    public static string inputString = "";

    public static bool anyKeyDown => pressed.Count > 0 || inputString != "";

    public static bool GetKey(KeyCode key) => held.Contains(key) || pressed.Contains(key);

    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
}

public static class Time
{
    public static float deltaTime, time;
}

public static class Random
{
    static System.Random random = new System.Random();

    public static void InitState(int seed) => random = new System.Random(seed);

    public static int Range(int min, int max) => random.Next(min, max);

    /// <summary>
    /// Unity's float Range can return max. NextDouble stays below 1, so here max is never returned.
    /// </summary>
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}
