/*
 * Creates a single-octave Billow and Perlin pair in Init, like the river noises of
 * HeightMapGenerator. Generate passes the call straight to the base IWorldGenerator
 * implementation.
 */
namespace TerrainEngine
{
    using LibNoise;
    using LibNoise.Modifiers;
    using UnityEngine;

    public class RiversGenerator : IWorldGenerator
    {
        private IModule RiversNoise;

        private Perlin RiversPerlin;

        public override void Init()
        {
            this.RiversNoise = new Billow { OctaveCount = 1 };
            this.RiversPerlin = new Perlin { OctaveCount = 1 };
        }

        public override bool Generate(TerrainDatas Block, BiomeData Data, IWorldGenerator.HasTimeDelegate HasTime)
        {
            return base.Generate(Block, Data, HasTime);
        }
    }
}
