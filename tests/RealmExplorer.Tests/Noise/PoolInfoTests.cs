/*
 * Checks that PoolInfo hands a closed object out again only for a request of the same type,
 * cleared first, and counts creations, reuses and returns.
 */
using Xunit;

namespace RealmExplorer.Tests.Noise
{
  public class PoolInfoTests
  {
    private class DataA : IPoolable
    {
      public int Value;
      public override void Clear() { Value = 0; }
    }

    private class DataB : IPoolable
    {
      public override void Clear() { }
    }

    [Fact]
    public void ClosedDataIsClearedAndHandedOutAgainOnlyForItsOwnType()
    {
      var pool = new PoolInfo("Test");
      var a = pool.GetData<DataA>();
      a.Value = 5;
      a.Close();

      Assert.NotNull(pool.GetData<DataB>());
      var again = pool.GetData<DataA>();
      Assert.Same(a, again);
      Assert.Equal(0, again.Value);
      Assert.NotSame(a, pool.GetData<DataA>());
      // Three objects created (A, B, then a fresh A), one handed out again and one returned by
      // Close.
      Assert.Equal(new[] { 3, 1, 1 }, new[] { pool.CreatedData, pool.DequeueData, pool.EnqueueData });
    }
  }
}
