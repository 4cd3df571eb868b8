namespace TerrainEngine
{
    /// <summary>
    /// Grass on one voxel: the grass object's id + 1 (0 = none) and its orientation.
    /// </summary>
    public struct GrassData
    {
        public byte Id;
        public byte Orientation;
    }
}
