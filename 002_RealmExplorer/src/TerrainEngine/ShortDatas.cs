/*
 * Keeps parallel type and 16-bit volume arrays of equal length, allocated in the constructor;
 * Clear zeroes both arrays in place.
 */
using System;

namespace TerrainEngine {
	public class ShortDatas : IPoolable {
		public byte[] Types;
		public UInt16[] Volumes;

		public ShortDatas(int Size) {
			Types = new byte[Size];
			Volumes = new UInt16[Size];
		}

		public override void Clear() {
			for (int i = 0; i < Types.Length; i++) {
				Types[i] = 0;
				Volumes[i] = 0;
			}
		}
	}
}
