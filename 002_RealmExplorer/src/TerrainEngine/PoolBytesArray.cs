/*
 * A poolable byte buffer holding one chunk of voxel types; Clear zeroes it so reuse starts empty.
 */
namespace TerrainEngine
{
    public class PoolBytesArray : IPoolable
    {
        public byte[] Types;

        /// <summary>
        /// Allocates only on first use; later calls keep the existing length.
        /// </summary>
        public void Init(int Size)
        {
            if (Types == null)
            {
                Types = new byte[Size];
            }

        }
        public override void Clear()
        {
            for (int n = 0; n < Types.Length; n++)
            {
                Types[n] = 0;
            }
        }
    }
}
