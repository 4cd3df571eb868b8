/*
 * Pooled working state for one generation pass over a biome: position, ids, chosen objects, custom
 * values and scratch arrays allocated on first use. Clear resets the scalar state, the selection
 * list and the temporary terrain data for reuse. The Grounds, density and Biomes arrays and
 * CustomData survive Clear and are handed back as they are.
 */
using System.Collections.Generic;

namespace TerrainEngine
{
    public class BiomeData : IPoolable
    {
        public TerrainWorldServer.TempTerrainEvent GeneratingBlock;
        public int ProcessorId = 0;
        public int GeneratorId = 0;
        public int InternalState = 0;
        public float StartTime = 0;

        /// <summary>
        /// Emptied by Clear, so a reused instance starts with no selection.
        /// </summary>
        public List<NoiseObject> SelectedObjects = new List<NoiseObject>();

        public int[] Grounds;
        private float[,,] densityMap;

        public Dictionary<string, object> CustomData = new Dictionary<string, object>();

        public TerrainDatas TempTerrainDatas;

        public int x = 0;
        public int y = 0;
        public int z = 0;

        public NoiseBuilder[] Biomes;

        public override void Clear()
        {
            StartTime = 0f;
            GeneratingBlock = new TerrainWorldServer.TempTerrainEvent();
            GeneratorId = ProcessorId = InternalState = x = y = z = 0;
            SelectedObjects.Clear();
            if (TempTerrainDatas != null)
                TempTerrainDatas.Clear();
        }

        public int[] GetGrounds(int SizeX, int SizeZ)
        {
            // Allocated on the first call only; a later call with other sizes still gets the first
            // array, with its old contents.
            if (Grounds == null)
                Grounds = new int[SizeX * SizeZ];
            return Grounds;
        }

        public float[,,] GetDensityMap(int SizeX, int SizeY, int SizeZ)
        {
            // Same rule as Grounds: sized once and kept across Clear.
            if (densityMap == null)
                densityMap = new float[SizeX, SizeY, SizeZ];
            return densityMap;
        }

        public void SetCustomData(string Name, object Data)
        {
            // Adds or overwrites, so a repeated name keeps only the latest value; GetCustomData
            // returns null for names never set.
            if (!CustomData.ContainsKey(Name))
                CustomData.Add(Name, Data);
            else
                CustomData[Name] = Data;
        }

        public object GetCustomData(string Name)
        {
            object Result = null;
            CustomData.TryGetValue(Name, out Result);
            return Result;
        }

        public NoiseBuilder[] GetBiomes(int SizeX, int SizeZ)
        {
            if (Biomes == null)
                Biomes = new NoiseBuilder[SizeX * SizeZ];
            return Biomes;
        }
    }


}
