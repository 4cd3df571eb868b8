/*
 * Pairs a type byte with a float volume, and wraps an array of these that Init allocates only when
 * none exists and Clear resets entry by entry.
 */
using System;

namespace TerrainEngine {
	public struct FloatData {
		public byte Type;
		public float Volume;

		public FloatData(byte Type, float Volume) {
			this.Type = Type;
			this.Volume = Volume;
		}

		public void Reset() {
			Type = 0;
			Volume = 0;
		}
	}

	public class FloatDatas : IPoolable {
		public FloatData[] Values;
		
		public FloatDatas() {
		}

		public void Init(int Size) {
			// A reused instance keeps its first array, whatever Size is passed later.
			if (Values == null) {
				Values = new FloatData[Size];
			}
		}

		public override void Clear() {
			for (int i = 0; i < Values.Length; i++) {
				Values[i].Reset();
			}
		}
	}
}
