using System;
using UnityEngine;

/// <summary>
/// A random range from Min to Max per axis, read from the generator files (scales, orientations).
/// With UseXOnly the x range alone is drawn and used on every axis.
/// </summary>
[Serializable]
public class RandomInfo
{
    public Vector3 Min;
    public Vector3 Max;
    public bool UseXOnly;

    /// <summary>
    /// A Max left below Min is raised to Min, so a range given only by its Min returns Min.
    /// </summary>
    public void Init()
    {
        if (Max.x < Min.x) Max.x = Min.x;
        if (Max.y < Min.y) Max.y = Min.y;
        if (Max.z < Min.z) Max.z = Min.z;
    }

    public Vector3 Random(ref SFastRandom FRandom)
    {
        float x = Min.x + (Max.x - Min.x) * FRandom.randomFloat();
        if (UseXOnly)
            return new Vector3(x, x, x);
        float y = Min.y + (Max.y - Min.y) * FRandom.randomFloat();
        float z = Min.z + (Max.z - Min.z) * FRandom.randomFloat();
        return new Vector3(x, y, z);
    }

    public float RandomF(ref SFastRandom FRandom)
    {
        return RandomF(FRandom.randomFloat());
    }

    public float RandomF(FastRandom FRandom)
    {
        return RandomF(FRandom.randomFloat());
    }

    /// <summary>
    /// Random is a draw in [0, 1] that places the result between Min.x and Max.x.
    /// </summary>
    public float RandomF(float Random)
    {
        return Min.x + (Max.x - Min.x) * Random;
    }
}
