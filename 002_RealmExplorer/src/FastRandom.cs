using System;

/// <summary>
/// Small seeded generator (xorshift) used during generation, so the same seed always places the
/// same objects.
/// </summary>
public class FastRandom
{
    private uint State;

    public FastRandom(int seed)
    {
        State = SFastRandom.MixSeed(seed);
    }

    public uint NextUInt()
    {
        State ^= State << 13;
        State ^= State >> 17;
        State ^= State << 5;
        return State;
    }

    /// <summary>
    /// Returns a value in [0, max); 0 when max is not positive.
    /// </summary>
    public int randomIntAbs(int max)
    {
        if (max <= 0)
            return 0;
        return (int)(NextUInt() % (uint)max);
    }

    /// <summary>
    /// Returns a value in [0, 1).
    /// </summary>
    public float randomFloat()
    {
        return (NextUInt() >> 8) * (1.0f / 16777216.0f);
    }
}

/// <summary>
/// Value-type form of FastRandom, reseeded in place and passed by ref.
/// </summary>
public struct SFastRandom
{
    private uint State;

    /// <summary>
    /// Spreads the seed over the state; xorshift needs a non-zero state.
    /// </summary>
    public static uint MixSeed(int seed)
    {
        uint s = unchecked((uint)seed * 2654435761u + 0x9E3779B9u);
        s ^= s >> 16;
        return s == 0 ? 0x6D2B79F5u : s;
    }

    public void InitSeed(int seed)
    {
        State = MixSeed(seed);
    }

    /// <summary>
    /// Returns a value in [0, 1).
    /// </summary>
    public float randomFloat()
    {
        if (State == 0)
            State = MixSeed(0);
        State ^= State << 13;
        State ^= State >> 17;
        State ^= State << 5;
        return (State >> 8) * (1.0f / 16777216.0f);
    }
}
