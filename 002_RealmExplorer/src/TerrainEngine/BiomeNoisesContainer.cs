namespace TerrainEngine
{
    /// <summary>
    /// Editor-side holder of a noise preset's script noises; not used by the server (XmlIgnore).
    /// </summary>
    public class BiomeNoisesContainer
    {
    }
}
