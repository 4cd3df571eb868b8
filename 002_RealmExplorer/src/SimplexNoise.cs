using System;

/// <summary>
/// 2D simplex noise over a fixed permutation table, so values are the same on every run. Results
/// lie roughly in -1..1.
/// </summary>
public static class SimplexNoise
{
    private static readonly float F2 = 0.5f * ((float)Math.Sqrt(3.0) - 1f);
    private static readonly float G2 = (3f - (float)Math.Sqrt(3.0)) / 6f;

    // Eight unit-ish gradient directions in the plane.
    private static readonly float[] GradX = { 1, -1, 1, -1, 1, -1, 0, 0 };
    private static readonly float[] GradY = { 1, 1, -1, -1, 0, 0, 1, -1 };

    private static int[] Perm;

    /// <summary>
    /// Builds the permutation table once; later calls keep it.
    /// </summary>
    public static void Initialize()
    {
        if (Perm != null)
            return;
        int[] P = new int[256];
        for (int i = 0; i < 256; i++)
            P[i] = i;
        FastRandom Random = new FastRandom(0);
        for (int i = 255; i > 0; i--)
        {
            int j = Random.randomIntAbs(i + 1);
            int t = P[i];
            P[i] = P[j];
            P[j] = t;
        }
        int[] Table = new int[512];
        for (int i = 0; i < 512; i++)
            Table[i] = P[i & 255];
        Perm = Table;
    }

    private static float Corner(int Hash, float x, float y)
    {
        float t = 0.5f - x * x - y * y;
        if (t <= 0)
            return 0;
        t *= t;
        int g = Hash & 7;
        return t * t * (GradX[g] * x + GradY[g] * y);
    }

    public static float Noise2(float x, float y)
    {
        if (Perm == null)
            Initialize();
        int[] P = Perm;

        // Skew the input to find the simplex cell, then unskew back to the cell origin.
        float s = (x + y) * F2;
        int i = (int)Math.Floor(x + s);
        int j = (int)Math.Floor(y + s);
        float t = (i + j) * G2;
        float x0 = x - (i - t);
        float y0 = y - (j - t);

        // The second corner depends on which triangle of the cell holds the point.
        int i1 = x0 > y0 ? 1 : 0;
        int j1 = x0 > y0 ? 0 : 1;

        float x1 = x0 - i1 + G2;
        float y1 = y0 - j1 + G2;
        float x2 = x0 - 1f + 2f * G2;
        float y2 = y0 - 1f + 2f * G2;

        int ii = i & 255;
        int jj = j & 255;

        float n = Corner(P[ii + P[jj]], x0, y0)
            + Corner(P[ii + i1 + P[jj + j1]], x1, y1)
            + Corner(P[ii + 1 + P[jj + 1]], x2, y2);

        // Scales the sum of the three corners to about -1..1.
        return 70f * n;
    }
}
