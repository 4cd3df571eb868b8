/*
 * Round-trips a chunk's voxel bytes and floats, together with a registered "CK" custom layer,
 * through SaveData and ReadData in memory. Save serializes into a byte array; Read builds a fresh
 * OptimizedByteDatas at the origin, registers the layer only when it is given one, and asserts
 * that reading consumed every byte. Reading the same bytes with and without the layer shows that a
 * reader lacking the layer still finds the voxel data after it.
 */
using System.IO;
using TerrainEngine;
using Xunit;

namespace RealmExplorer.Tests.Terrain
{
  public class TerrainDataFormatTests
  {
    private static byte[] Save(TerrainDatas data)
    {
      using (var stream = new MemoryStream())
      {
        using (var writer = new BinaryWriter(stream))
          data.SaveData(writer);
        // ToArray still works after disposing the writer has closed the stream.
        return stream.ToArray();
      }
    }

    private static OptimizedByteDatas Read(byte[] bytes, TerrainInformation info, CKDatas ck)
    {
      var data = new OptimizedByteDatas();
      data.Init(info, new VectorI3(0, 0, 0));
      if (ck != null)
        data.RegisterCustomData("CK", ck);
      using (var reader = new BinaryReader(new MemoryStream(bytes)))
      {
        data.ReadData(reader);
        // Fails if ReadData stops short of the end, for example by not skipping an unregistered
        // layer.
        Assert.Equal(reader.BaseStream.Length, reader.BaseStream.Position);
      }
      return data;
    }

    [Fact]
    public void VoxelsAndConstructionKitLayerReadBackTheValuesWritten()
    {
      var info = new TerrainInformation();
      var source = new OptimizedByteDatas();
      source.Init(info, new VectorI3(0, 0, 0));
      var ck = new CKDatas();
      source.RegisterCustomData("CK", ck);
      source.SetByteAndFloat(1, 2, 3, 7, 1.5f);
      // The opposite corner of the chunk, with a byte above 127.
      source.SetByteAndFloat(63, 63, 63, 200, 2f);
      ck.SetValues(4, 5, 6, 100, 70, 3); // type and texture above 63 use the top bit of their 7
      byte[] bytes = Save(source);

      var withCk = new CKDatas();
      var copy = Read(bytes, info, withCk);
      byte type = 0, texture = 0, orientation = 0;
      withCk.GetValues(4, 5, 6, ref type, ref texture, ref orientation);
      Assert.Equal(new byte[] { 100, 70, 3 }, new[] { type, texture, orientation });
      Assert.Equal(7, copy.GetByte(1, 2, 3));
      // The float read back must equal what the source itself reports.
      Assert.Equal(source.GetFloat(1, 2, 3), copy.GetFloat(1, 2, 3));
      // The stored float may be a little below 1.5, but by no more than 2/255.
      Assert.InRange(copy.GetFloat(1, 2, 3), 1.5f - 2f / 255, 1.5f);
      Assert.Equal(200, copy.GetByte(63, 63, 63));
      // 2 must come back exactly.
      Assert.Equal(2f, copy.GetFloat(63, 63, 63));
      // Chunks never written stay absent.
      Assert.False(copy.HasData(1));

      // A reader without the layer skips it by its length.
      var withoutCk = Read(bytes, info, null);
      Assert.Equal(7, withoutCk.GetByte(1, 2, 3));
    }
  }
}
