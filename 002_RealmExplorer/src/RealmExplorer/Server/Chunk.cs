namespace RealmExplorer.Server
{
    /// <summary>
    /// Terrain chunk dimensions as the client addresses voxels: a chunk is SIZE voxels along each
    /// axis (the terrain's default VoxelPerChunk).
    /// </summary>
    public static class Chunk
    {
        public const int SIZE = 16;
    }
}
