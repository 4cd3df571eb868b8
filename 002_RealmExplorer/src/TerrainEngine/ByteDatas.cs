/*
 * Holds a reusable array of type and volume byte pairs; Init allocates it only once, and Clear
 * zeroes every entry in place for reuse.
 */
using System;

using UnityEngine;

namespace TerrainEngine {
	public class ByteDatas : IPoolable {
		public struct ByteData {
			public byte Type;
			public byte Volume;
		}

		public ByteData[] Datas;

		public ByteDatas() {
		}

		public void Init(int Size) {
			if (Datas == null) {
				Datas = new ByteData[Size];
			}
		}

		public override void Clear() {
			for (int i = 0; i < Datas.Length; i++) {
				Datas[i] = default(ByteData);
			}
		}
	}
}
