/*
 * Stores a type byte and a volume float for every voxel of the block in two dense
 * three-dimensional arrays, with no chunk split or pooling. Init allocates the arrays once and
 * zeroes them when the instance is reused. The setters mark the block Dirty. HasVolume requires
 * both a type other than None and enough volume.
 */
using System;
using System.IO;
using UnityEngine;

namespace TerrainEngine
{
	public class FloatTerrainDatas : TerrainDatas
	{
        public byte[, ,] Types;
        public float[, ,] Volumes;
		public override void Init(TerrainInformation Information, VectorI3 Position)
		{
			base.Init(Information, Position);

            if (Volumes == null)
            {
                Volumes = new float[Information.VoxelCountX, Informations.VoxelCountY, Informations.VoxelCountZ];
                Types = new byte[Information.VoxelCountX, Informations.VoxelCountY, Informations.VoxelCountZ];
            }
            else
            {
                // On reuse, every voxel is cleared so values from the previous use are not read
                // back.
                for (int x = 0; x < Informations.VoxelCountX; x++)
                {
                    for (int y = 0; y < Informations.VoxelCountY; y++)
                    {
                        for (int z = 0; z < Informations.VoxelCountZ; z++)
                        {
                            Volumes[x, y, z] = 0;
                            Types[x, y, z] = 0;
                        }
                    }
                }
            }
		}

        public override byte GetByteAndFloat(int x, int y, int z, ref byte Type, ref float Volume)
        {
            Type = Types[x,y,z];
            Volume = Volumes[x,y,z];

            return Type;
        }

        public override byte GetByte(int x, int y, int z)
        {
            return Types[x, y, z];
        }

        public override float GetFloat(int x, int y, int z)
        {
            return Volumes[x, y, z];
        }

        public override void SetByte(int x, int y, int z, byte Value)
        {
            Dirty = true;
            Types[x, y, z] = Value;
        }

        public override void SetFloat(int x, int y, int z, float Value)
        {
            Dirty = true;
            Volumes[x, y, z] = Value;
        }


		public override bool HasVolume(int x, int y, int z, float MinVolume)
		{
			// A volume exactly equal to MinVolume still counts.
			return (Types[x, y, z] != BlockManager.None && Volumes[x, y, z] >= MinVolume);
		}


		/// <summary>
		/// Each voxel is written as its type byte followed by its 4-byte volume, 5 bytes per voxel,
		/// in x, then y, then z order.
		/// </summary>
		public override void Save(BinaryWriter Stream)
		{


			for (int x = 0; x < Informations.VoxelCountX; x++)
			{
				for (int y = 0; y < Informations.VoxelCountY; y++)
				{
					for (int z = 0; z < Informations.VoxelCountZ; z++)
					{
						Stream.Write((byte)GetByte(x, y, z));
						Stream.Write(GetFloat(x, y, z));
					}
				}
			}

		}

		/// <summary>
		/// Reads in exactly the order Save writes, byte then single; any mismatch would shift every
		/// later voxel.
		/// </summary>
		public override void Read(BinaryReader Stream)
		{

			for (int x = 0; x < Informations.VoxelCountX; x++)
			{
				for (int y = 0; y < Informations.VoxelCountY; y++)
				{
					for (int z = 0; z < Informations.VoxelCountZ; z++)
					{
						SetByte(x, y, z, Stream.ReadByte());
						SetFloat(x, y, z, Stream.ReadSingle());
					}
				}
			}
		}
	}
}
