/*
 * Keeps static byte ids for standard block types, resolved by name against a shared
 * VoxelInformation array. Init stores the array and replaces each default id with the index of the
 * matching name. getBlock returns a cached id for the common names and scans the array for the
 * rest.
 */
using System;

namespace TerrainEngine
{
    // Header: identifiers of standard blocks.
    public static class BlockManager
    {
        /// <summary>
        /// Null until Init; GetDataType and getBlock's fallback scan it, so Init must run before
        /// they are used.
        /// </summary>
        public static VoxelInformation[] Voxels;

        public static byte None = (byte)0;
        public static byte Grass = (byte)1;
        public static byte Dirt = (byte)2;
        public static byte Stone = (byte)3;
        public static byte MantleStone = (byte)4;
        public static byte Water = (byte)5;
        public static byte Snow = (byte)6;
        public static byte Sand = (byte)7;
        public static byte Ice = (byte)8;
        public static byte Leaves = (byte)9;
        public static byte Flore = (byte)10;
        public static byte Wood = (byte)11;
        /// <summary>
        /// Air starts at 0, the same id as None, until Init looks up its own index.
        /// </summary>
        public static byte Air = (byte)0;

        /// <summary>
        /// Returns the first index whose Name matches, or 0 when none does, so an unknown name
        /// gives the id stored at index 0.
        /// </summary>
        public static byte GetDataType(string Name)
        {
            for (byte i = (byte)0; i < Voxels.Length; i++)
                if (Voxels[i].Name == Name)
                    return i;
            return (byte)0;
        }

        public static void Init(VoxelInformation[] Voxels)
        {
            BlockManager.Voxels = Voxels;
            // A name missing from the array sets that id to 0, not back to its default.
            Grass = GetDataType("Grass");
            Dirt = GetDataType("Dirt");
            Stone = GetDataType("Stone");
            MantleStone = GetDataType("MantleStone");
            Water = GetDataType("Water");
            Snow = GetDataType("Snow");
            Sand = GetDataType("Sand");
            Ice = GetDataType("Ice");
            Leaves = GetDataType("Leaves");
            Flore = GetDataType("Flore");
            Wood = GetDataType("Wood");
            Air = GetDataType("Air");
        }

        public static byte getBlock(String BlockName)
        {
            // Names without a case, such as Flore, Wood and Air, fall through to the scan, which
            // finds the same index Init cached.
            switch (BlockName)
            {
                case "Grass":
                    return Grass;
                case "Dirt":
                    return Dirt;
                case "Stone":
                    return Stone;
                case "MantleStone":
                    return MantleStone;
                case "Water":
                    return Water;
                case "Snow":
                    return Snow;
                case "Sand":
                    return Sand;
                case "Ice":
                    return Ice;
                case "Leaves":
                    return Leaves;
                default:
                    return GetDataType(BlockName);
            }
        }
    };
}
