namespace TerrainEngine
{
    /// <summary>
    /// Mesh of a fluid chunk, built by the client; the server only carries the field.
    /// </summary>
    public class FluidMesh
    {
    }
}
