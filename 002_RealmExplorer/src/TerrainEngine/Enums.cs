namespace TerrainEngine
{
    /// <summary>
    /// Voxel storage format of a block (TerrainInformation.GetData).
    /// </summary>
    public enum TerrainDataType
    {
        BYTE_DATA,
        OPTIMIZED_FLOAT,
        OPTIMIZED_SHORT,
        OPTIMIZED_BYTE
    }

    /// <summary>
    /// zlib level used to send blocks; the value is the level.
    /// </summary>
    public enum CompressionModes
    {
        BEST_COMPRESSION = 9
    }

    /// <summary>
    /// How a noise preset combines its inputs; Noise uses the biome noise named NoiseName.
    /// </summary>
    public enum NoiseComputations
    {
        Noise,
        ADD,
        BLEND,
        LARGER_OUTPUT,
        MULTIPLY,
        POWER,
        SELECT,
        SMALLER_OUTPUT,
        NOISESELECTER,
        NOISES_CONTAINER,
        TERRACE
    }
}
