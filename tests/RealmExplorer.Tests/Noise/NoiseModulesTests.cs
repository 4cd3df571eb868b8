/*
 * Checks LibNoise modules the way world generation would use them: seeded generators repeat for a
 * seed and vary smoothly, selectors record in a NoiseBuilder only the names of the branches they
 * take, and Terrace snaps values onto its control points. The name hashes from Named show which
 * branch fed each result.
 */
using System;
using System.Collections.Generic;
using LibNoise;
using LibNoise.Modifiers;
using Xunit;

namespace RealmExplorer.Tests.Noise
{
  public class NoiseModulesTests
  {
    /// <summary>A module of constant value that reports the given biome name.</summary>
    private static IModule Named(string name, double value)
    {
      var noise = new NameNoise();
      noise.NameHashcode = name.GetHashCode();
      return new BiasOutput(noise, value);
    }

    [Fact]
    public void SeededGeneratorsRepeatForTheSameSeedAndDifferForAnother()
    {
      var makers = new List<Func<int, IModule>>
      {
        s => new Perlin { Seed = s }, s => new Billow { Seed = s }, s => new FastNoise { Seed = s },
        s => new RidgedMultifractal { Seed = s }, s => new Voronoi { Seed = s },
        s => new Turbulence(new Perlin()) { Seed = s },
      };
      foreach (var make in makers)
      {
        // Each instance is new, so equal values can come only from the seed and not from shared
        // state.
        IModule a = make(7), b = make(7), c = make(8);
        double x = 12.3, y = 4.56, z = -7.89;
        Assert.Equal(a.GetValue(x, y, z), b.GetValue(x, y, z));
        Assert.NotEqual(a.GetValue(x, y, z), c.GetValue(x, y, z));
        // Coherent: a small step changes the value only a little.
        Assert.InRange(System.Math.Abs(a.GetValue(x, y, z) - a.GetValue(x + 0.001, y, z)), 0, 0.05);
      }
    }

    [Fact]
    public void SelectorsReportOnlyTheBranchTheyTake()
    {
      var select = new Select(Named("Control", 0.5), Named("Desert", 1), Named("Forest", 2));
      // The control value 0.5 lies inside bounds 0 to 1, so the third source is taken: Forest,
      // with value 2.
      select.SetBounds(0, 1);
      var builder = new NoiseBuilder();
      Assert.Equal(2, select.GetValue(3, 0, 4, builder));
      Assert.True(builder.Contains("Forest".GetHashCode()));
      Assert.Equal(1, builder.Count());

      // With bounds 0.6 to 1, the same control value 0.5 falls outside, so Desert (value 1) is
      // taken, and the cleared builder holds only its name.
      select.SetBounds(0.6, 1);
      builder.Clear();
      Assert.Equal(1, select.GetValue(3, 0, 4, builder));
      Assert.True(builder.Contains("Desert".GetHashCode()));
      Assert.Equal(1, builder.Count());

      // LargerOutput samples the first source with the builder and must undo it when the second wins.
      builder.Clear();
      Assert.Equal(2, new LargerOutput(Named("Desert", 1), Named("Forest", 2)).GetValue(0, 0, 0, builder));
      Assert.False(builder.Contains("Desert".GetHashCode()));
      Assert.True(builder.Contains("Forest".GetHashCode()));

      var names = new List<NoiseNameValues>
      {
        new NoiseNameValues { Name = "Low", MinValue = -1, MaxValue = 0 },
        new NoiseNameValues { Name = "High", MinValue = 0, MaxValue = 1 },
      };
      builder.Clear();
      // 0.5 lies in High's range 0 to 1, so High's name is added beside the source's own Hills
      // name, and the value passes through unchanged.
      Assert.Equal(0.5, new NoiseSelecterName(Named("Hills", 0.5), names).GetValue(0, 0, 0, builder));
      Assert.True(builder.Contains("High".GetHashCode()) && builder.Contains("Hills".GetHashCode()));
      Assert.False(builder.Contains("Low".GetHashCode()));
    }

    [Fact]
    public void TerraceMapsOntoItsControlPoints()
    {
      var points = new List<float> { -1, 0, 1 };
      Func<double, bool, double> terrace = (v, invert) =>
        new Terrace(Named("T", v)) { ControlPoints = points, InvertTerraces = invert }.GetValue(0, 0, 0);

      Assert.Equal(0, terrace(0, false));
      // Inputs past the outer points, -3 and 3, give those points, -1 and 1.
      Assert.Equal(-1, terrace(-3, false));
      Assert.Equal(1, terrace(3, false));
      // 0.5 is halfway between points 0 and 1, and the expected 0.25 bends toward the lower point;
      // inverted, it bends toward the upper one, giving 0.75.
      Assert.Equal(0.25, terrace(0.5, false), 6);
      Assert.Equal(0.75, terrace(0.5, true), 6);
    }
  }
}
