/*
 * Ensures each terrain data block has a CKDatas store under this generator's DataName, creating
 * and registering one if none exists, and stamps it with this generator's UID.
 */
using LibNoise;
using System;
using UnityEngine;

namespace TerrainEngine
{
    [Serializable]
    public class CKGenerator : IWorldGenerator
    {
        public override void OnTerrainDataCreate(TerrainDatas Data)
        {
            CKDatas cKDatas = Data.GetCustomData<CKDatas>(DataName);
            if (cKDatas == null)
            {
                cKDatas = new CKDatas();
                Data.RegisterCustomData(DataName, cKDatas);
            }
            cKDatas.UID = UID;
        }
    }
}
