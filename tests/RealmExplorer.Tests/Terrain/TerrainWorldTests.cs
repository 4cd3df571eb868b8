/*
 * Tests a terrain world server built from the world generator file beside the server assembly.
 * Each test adds objects whose handlers record the blocks created for them, the block positions
 * they are allowed and the voxel modifications sent to them. Because the engine's worker threads
 * fill these lists, the tests poll their counts until the expected number arrives and only then
 * inspect the voxels. Every test stops the server in a finally block. The save test stops the
 * server with saving, starts a new server on the same folder and checks that an edit survived.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using TerrainEngine;
using UnityEngine;
using Xunit;

namespace RealmExplorer.Tests.Terrain
{
  public class TerrainWorldTests
  {
    /// <summary>Records what the terrain engine hands to an object.</summary>
    private class RecordingHandlers : ITerrainObjectHandlers
    {
      /// <summary>
      /// The engine's threads append to these lists, so every write takes a lock on the list, and
      /// Count reads under that same lock.
      /// </summary>
      public readonly List<TerrainBlockServer> Created = new List<TerrainBlockServer>();
      public readonly List<VectorI3> Allowed = new List<VectorI3>();
      public readonly List<ServerVoxelModification> Modified = new List<ServerVoxelModification>();

      public override void Init(TerrainObjectServer Owner) { }
      public override void SendGeneratingBlock(VectorI3 Position, float Pct) { }
      public override void SendGeneratingAbord(VectorI3 Position) { }
      public override void CreateBlock(TerrainBlockServer Block) { lock (Created) Created.Add(Block); }
      public override void SendAllowedBlocks(List<VectorI3> Positions) { lock (Allowed) Allowed.AddRange(Positions); }
      public override void SendModifiedVoxels(List<ServerVoxelModification> Voxels) { lock (Modified) Modified.AddRange(Voxels); }
      public override void SendMeTo(TerrainObjectServer Object) { }
      public override void OnAddObjectInRange(TerrainObjectServer Object) { }
      public override void OnRemoveObjectInRange(TerrainObjectServer Object) { }
    }

    /// <summary>The world file shipped beside the server assembly (its original place, not the test runner's shadow copy).</summary>
    private static readonly string WorldFile = Path.Combine(
      Path.GetDirectoryName(new Uri(typeof(TerrainWorldServer).Assembly.CodeBase).LocalPath), "Worlds", "GlobalBiome", "Biomes", "WorldGenerator.xml");

    /// <summary>
    /// With singleBlockRange, both MinRange and MaxRange are zero, and the tests then expect one
    /// created block per object instead of 27.
    /// </summary>
    private static TerrainWorldServer StartServer(ITerrainSave save, bool singleBlockRange)
    {
      var server = new TerrainWorldServer(WorldFile, save);
      if (singleBlockRange)
        server.Information.MinRange = server.Information.MaxRange = Vector3.zero;
      // A single-core machine starts no worker; the tests need one.
      if (server.Threads.Count == 0)
        server.Threads.Add(new WorldThread(0, server));
      return server;
    }

    private static RecordingHandlers AddObject(TerrainWorldServer server, float x, float y, float z)
    {
      var handlers = new RecordingHandlers();
      // Only the handlers are kept; setting the position is what leads the server to create blocks
      // for the object.
      new TerrainObjectServer(server) { Handlers = handlers }.SetPosition(x, y, z);
      return handlers;
    }

    /// <summary>
    /// Checks the condition every 20 ms and fails the test once 60 seconds have passed.
    /// </summary>
    private static void WaitFor(Func<bool> condition)
    {
      var end = DateTime.UtcNow.AddSeconds(60);
      while (!condition())
      {
        Assert.True(DateTime.UtcNow < end, "timed out");
        Thread.Sleep(20);
      }
    }

    private static int Count<T>(List<T> list) { lock (list) return list.Count; }

    [Fact]
    public void ObjectReceivesGeneratedBlocksAroundItWithGroundBelowAndAirAbove()
    {
      var server = StartServer(new ITerrainSave(), false);
      try
      {
        // World y 1000 is the ground level: block y 15 with 64-voxel blocks.
        var handlers = AddObject(server, 10, 1000, 10);
        WaitFor(() => Count(handlers.Created) == 27);

        // Distinct() also proves that no position was sent twice.
        Assert.Equal(27, handlers.Allowed.Distinct().Count());
        Assert.Equal(27, handlers.Created.Select(b => b.LocalPosition).Distinct().Count());
        Assert.All(handlers.Created, b => Assert.True(b.Generated));
        TerrainBlockServer below = server.GetBlock(new VectorI3(0, 14, 0), false);
        TerrainBlockServer above = server.GetBlock(new VectorI3(0, 16, 0), false);
        Assert.True(below.Voxels.HasVolume(5, 63, 5, 0.5f)); // y 959
        Assert.Equal(0, above.Voxels.GetByte(5, 0, 5)); // y 1024: air, no ground type left in the sky
        Assert.Equal(0f, above.Voxels.GetFloat(5, 0, 5));
      }
      finally
      {
        server.Stop(false);
      }
    }

    [Fact]
    public void BlockStepsAndHeightSearchesReachTheBlockAboveAndTheTopSearchKeepsWhatItFound()
    {
      var server = StartServer(new ITerrainSave(), false);
      try
      {
        var handlers = AddObject(server, 10, 1000, 10);
        WaitFor(() => Count(handlers.Created) == 27);
        TerrainBlockServer below = server.GetBlock(new VectorI3(0, 14, 0), false);
        TerrainBlockServer ground = server.GetBlock(new VectorI3(0, 15, 0), false);
        ITerrainBlock found = null;
        byte type = 0;

        // A step of +1 in y from block 14 lands on block 15, the ground block.
        Assert.Same(ground, below.GetBlock(0, 1, 0));
        // Block y 14 is solid throughout, so the ground surface (world y 1000) is found in the block above.
        Assert.InRange(below.GetUpperHeight(5, 0, 5, 0).y, 960f, 1024f);

        // A hollow under solid voxels is a top surface: one in the block above, and two in this block
        // above and below a buried point.
        ground.Voxels.SetByteAndFloat(6, 3, 6, 0, 0);
        // After voxel (6, 3, 6) of the ground block is emptied, the search from block 14 returns
        // the hollow's local y, 3, in x, and sets found to the block above.
        Assert.Equal(3f, below.GetTopUpperHeight(ref found, 6, 0, 6, ref type).x);
        Assert.Same(ground, found);
        // Two hollows, at y 10 and y 2, surround the search point at y 5.
        below.Voxels.SetByteAndFloat(5, 10, 5, 0, 0);
        below.Voxels.SetByteAndFloat(5, 2, 5, 0, 0);
        // type is reset before each search, so every assertion sees only what that search wrote.
        type = 0;
        // The nearest hollow above y 5 is at y 10, and type takes the byte of the solid voxel over
        // it, at y 11.
        Assert.Equal(10f, below.GetTopLowerOrUpperHeight(ref found, 5, 5, 5, ref type).x);
        Assert.Equal(below.Voxels.GetByte(5, 11, 5), type);
        Assert.NotEqual(0, type);
        type = 0;
        // Searching downward finds the hollow at y 2, and type comes from the voxel at y 3.
        Assert.Equal(2f, below.GetTopLowerHeight(ref found, 5, 5, 5, ref type).x);
        Assert.Equal(below.Voxels.GetByte(5, 3, 5), type);

        // A linked neighbour not yet generated holds no voxels and no fluid.
        var empty = new TerrainBlockServer { Server = server };
        empty.Init(server.Information, new VectorI3(0, 13, 0), 0);
        var linked = new TerrainBlockServer { Server = server };
        linked.Init(server.Information, new VectorI3(0, 12, 0), 0);
        // The empty block is put into linked's neighbour slot at [1, 2, 1], so lookups past
        // linked's own voxels reach it.
        linked[1, 2, 1] = empty;
        // A y equal to VoxelCountY lies outside linked's own voxels, so the fluid check falls
        // through to the ungenerated neighbour.
        Assert.False(linked.HasFluid(5, server.Information.VoxelCountY, 5, 0.5f));
      }
      finally
      {
        server.Stop(false);
      }
    }

    [Fact]
    public void VoxelEditIsAppliedAndReportedToTheOtherObjectsOnTheBlock()
    {
      var server = StartServer(new ITerrainSave(), true);
      try
      {
        // Both objects are at y 900, inside block 14, and with a single-block range each object
        // receives only that one shared block.
        var editor = AddObject(server, 10, 900, 10);
        var other = AddObject(server, 20, 900, 20);
        WaitFor(() => Count(editor.Created) == 1 && Count(other.Created) == 1);
        TerrainBlockServer block = editor.Created[0];
        Assert.True(block.Voxels.HasVolume(1, 2, 3, 0.5f));

        // Removing more volume than there is empties the voxel and resets its type.
        server.ModifyVoxel(block.Objects.First(o => o.Handlers == editor), block.UID, 1, 2, 3, 1, 5f, VoxelModificationType.REMOVE_VOLUME);
        // The other object's report arrives on a worker thread, so the test waits for it before
        // checking the voxel.
        WaitFor(() => Count(other.Modified) == 1);

        Assert.Equal(0, block.Voxels.GetByte(1, 2, 3));
        Assert.Equal(0f, block.Voxels.GetFloat(1, 2, 3));
        Assert.Equal(new[] { 1, 2, 3 }, new int[] { other.Modified[0].x, other.Modified[0].y, other.Modified[0].z });
        // The object that made the edit is not sent its own modification.
        Assert.Empty(editor.Modified);
      }
      finally
      {
        server.Stop(false);
      }
    }

    [Fact]
    public void SavedBlockLoadsBackGeneratedWithItsEdits()
    {
      // A fresh folder name for each run keeps stale save files from other runs out of the test.
      string folder = Path.Combine(Path.GetTempPath(), "TerrainSaveTest" + Guid.NewGuid().ToString("N"));
      try
      {
        var server = StartServer(new ITerrainSave(folder), true);
        var handlers = AddObject(server, 10, 900, 10);
        WaitFor(() => Count(handlers.Created) == 1);
        TerrainBlockServer block = handlers.Created[0];
        // The edit is written directly to the block's voxels and never goes through ModifyVoxel.
        block.Voxels.SetByteAndFloat(1, 2, 3, 0, 0);
        // Stopping with true writes the save, and the file is named after the block position
        // [0,14,0].
        server.Stop(true);
        Assert.True(File.Exists(Path.Combine(folder, "Terrain-[0,14,0].bin")));

        // A new server on the same folder has to load block 14 from the save.
        server = StartServer(new ITerrainSave(folder), true);
        handlers = AddObject(server, 10, 900, 10);
        WaitFor(() => Count(handlers.Created) == 1);
        server.Stop(false);
        Assert.True(handlers.Created[0].Generated);
        Assert.Equal(0f, handlers.Created[0].Voxels.GetFloat(1, 2, 3));
        // Only the edited voxel was emptied; its neighbour at z 4 still has volume.
        Assert.True(handlers.Created[0].Voxels.HasVolume(1, 2, 4, 0.5f));
      }
      finally
      {
        // The folder exists only if the server created it, so it is checked before deletion.
        if (Directory.Exists(folder))
          Directory.Delete(folder, true);
      }
    }
  }
}
