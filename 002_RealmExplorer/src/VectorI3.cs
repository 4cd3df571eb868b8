using System;
using UnityEngine;

/// <summary>
/// Integer 3D position of a block or a voxel. Compared by value, so it serves as a dictionary key
/// and its hash is the same on every run.
/// </summary>
[Serializable]
public struct VectorI3 : IEquatable<VectorI3>
{
    public int x;
    public int y;
    public int z;

    public VectorI3(int x, int y, int z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    /// <summary>
    /// Each value is truncated toward zero, as a cast to int does.
    /// </summary>
    public VectorI3(float x, float y, float z)
    {
        this.x = (int)x;
        this.y = (int)y;
        this.z = (int)z;
    }

    public static VectorI3 operator +(VectorI3 a, VectorI3 b)
    {
        return new VectorI3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static VectorI3 operator -(VectorI3 a, VectorI3 b)
    {
        return new VectorI3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static bool operator ==(VectorI3 a, VectorI3 b)
    {
        return a.x == b.x && a.y == b.y && a.z == b.z;
    }

    public static bool operator !=(VectorI3 a, VectorI3 b)
    {
        return !(a == b);
    }

    /// <summary>
    /// Truncates toward zero; callers that need a floor for negative values correct it themselves.
    /// </summary>
    public static implicit operator VectorI3(Vector3 v)
    {
        return new VectorI3(v.x, v.y, v.z);
    }

    public static implicit operator Vector3(VectorI3 v)
    {
        return new Vector3(v.x, v.y, v.z);
    }

    public bool Equals(VectorI3 other)
    {
        return this == other;
    }

    public override bool Equals(object obj)
    {
        return obj is VectorI3 && this == (VectorI3)obj;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            return (x * 73856093) ^ (y * 19349663) ^ (z * 83492791);
        }
    }

    public override string ToString()
    {
        return "(" + x + "," + y + "," + z + ")";
    }
}
