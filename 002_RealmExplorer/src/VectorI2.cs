using System;

/// <summary>
/// Integer 2D pair, read from the generator files (for example a Density of chance x out of y).
/// </summary>
[Serializable]
public struct VectorI2
{
    public int x;
    public int y;

    public VectorI2(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public override string ToString()
    {
        return "(" + x + "," + y + ")";
    }
}
