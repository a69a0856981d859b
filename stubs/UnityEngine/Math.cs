// Stand-in for the Unity engine: only the members that the scripts and the start call.
using System;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 back => new Vector3(0, 0, -1);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public void Normalize() => this = magnitude > 1e-5f ? this * (1 / magnitude) : zero;

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float distance = Distance(current, target);
        return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
    }

    public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
    {
        float length = current.magnitude + Math.Clamp(target.magnitude - current.magnitude, -maxMagnitudeDelta, maxMagnitudeDelta);
        current.Normalize();
        target.Normalize();
        float angle = MathF.Acos(Math.Clamp(current.x * target.x + current.y * target.y + current.z * target.z, -1, 1));
        if (angle > maxRadiansDelta)
            target = current * MathF.Sin(angle - maxRadiansDelta) + target * MathF.Sin(maxRadiansDelta);
        target.Normalize();
        return target * length;
    }

    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

/// <summary>
/// Stores only Euler angles in degrees, each wrapped into 0 to 360, unlike Unity's four-component
/// quaternion.
/// </summary>
public struct Quaternion
{
    public Vector3 eulerAngles;

    public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };

    static float Wrap(float degrees) => (degrees % 360 + 360) % 360;

    public static Quaternion LookRotation(Vector3 forward) => Euler(MathF.Atan2(-forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) * 180 / MathF.PI, MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI, 0);
}
