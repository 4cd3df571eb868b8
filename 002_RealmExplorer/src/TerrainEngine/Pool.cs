using System.Collections.Generic;

namespace TerrainEngine.PoolManager
{
    /// <summary>
    /// The named pools of the terrain engine. A pool is made on its first request, so it can be
    /// fetched from anywhere, even while XML is being deserialized.
    /// </summary>
    public static class Pool
    {
        private static readonly Dictionary<string, PoolInfo> Pools = new Dictionary<string, PoolInfo>();

        public static readonly PoolInfo NoiseBuilderPool = GetPool("NoiseBuilder");
        public static readonly PoolInfo TerrainDatasPool = GetPool("TerrainDatas");

        public static PoolInfo GetPool(string Name)
        {
            lock (Pools)
            {
                PoolInfo Info;
                if (!Pools.TryGetValue(Name, out Info))
                {
                    Info = new PoolInfo(Name);
                    Pools.Add(Name, Info);
                }
                return Info;
            }
        }
    }
}
