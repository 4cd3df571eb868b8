/*
 * Runs a voxel world as a set of blocks, kept both in a position dictionary and in a 65536-slot
 * array indexed by a 16-bit UID. Adding a block links it with its loaded neighbours and queues it
 * for generation. WorldThread workers call UpdateThread, where thread 0 also applies queued voxel
 * modifications, updates objects and ticks blocks every half unit of WorldTime. Each thread then
 * saves one queued block, closes released voxel data and advances one generation job. Generation
 * picks the queued block nearest to any object, and a block that holds no objects when its job
 * runs is saved and then removed. Voxel edits enter through ModifyVoxel and are applied in
 * FlushVoxels, which also forwards them to the block's other objects.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using System.Xml.Serialization;

namespace TerrainEngine
{
    public class TerrainWorldServer
    {
        /// <summary>
        /// Shared clock, compared with NextUpdate and used for generation timing in the logs.
        /// </summary>
        public static float WorldTime = 0;
        /// <summary>
        /// Shared by every server; once a ByteTerrainDatas block is generated it is set to false,
        /// and nothing here sets it back.
        /// </summary>
        public static bool UseFlatten = false;
        /// <summary>
        /// Filled on the first block creation in GetBlock and shared by all servers.
        /// </summary>
        public static PoolInfo TerrainBlockServerPool;

        /// <summary>
        /// Pairs a block with the callback to run when its generation or save finishes; a null
        /// Block marks a free generation slot.
        /// </summary>
        public struct TempTerrainEvent
        {
            public TerrainWorldServer.OnBlockEventDelegate Event;
            public TerrainBlockServer Block;

            public TempTerrainEvent(TerrainBlockServer Block, OnBlockEventDelegate Event)
            {
                this.Block = Block;
                this.Event = Event;
            }
        }
        public delegate void OnBlockEventDelegate(TerrainBlockServer Block);

        public bool IsRunning = true;

        /// <summary>
        /// Workers started by the path constructor; their ids index GeneratingThreads.
        /// </summary>
        public List<WorldThread> Threads = new List<WorldThread>();

        public TerrainInformation Information
        {
            get
            {
                return Generator.Information;
            }
        }
        public float LoadingProgress
        {
            get
            {
                return ProgressSystem.Instance.GetProgress();
            }
        }

        /// <summary>
        /// Last object Id handed out; AddObject pre-increments it, so ids start at 1.
        /// </summary>
        public uint CurrentID = 0;

        /// <summary>
        /// Every possible ushort UID has a slot; AddBlock and RemoveBlock keep this array in step
        /// with Blocks.
        /// </summary>
        public TerrainBlockServer[] BlocksArray = new TerrainBlockServer[65536];
        public Dictionary<VectorI3, TerrainBlockServer> Blocks = new Dictionary<VectorI3, TerrainBlockServer>();
        public List<TerrainObjectServer> Objects = new List<TerrainObjectServer>();
        /// <summary>
        /// Guarded by lock(Objects), because GetBlockToGenerate reads this list and Objects
        /// together.
        /// </summary>
        public List<TempTerrainEvent> GeneratingBlocks = new List<TempTerrainEvent>();
        public Queue<TempTerrainEvent> SavingBlocks = new Queue<TempTerrainEvent>();
        /// <summary>
        /// Data waiting for its RefCount to reach zero before Close is called on it.
        /// </summary>
        public List<TerrainDatas> ClosingVoxels = new List<TerrainDatas>();
        /// <summary>
        /// One generation state per worker id, created on demand by GetCurrentGenerating; thread
        /// ids must stay below 32.
        /// </summary>
        public BiomeData[] GeneratingThreads = new BiomeData[32];
        public WorldGenerator Generator;
        public Queue<ServerVoxelModification> ModifiedVoxels = new Queue<ServerVoxelModification>();
        /// <summary>
        /// WorldTime after which thread 0 next updates dirty objects and ticks blocks; UpdateBlocks
        /// moves it half a unit ahead.
        /// </summary>
        public float NextUpdate = 0;
        public bool IsServer;
        public ITerrainSave TerrainSave;

        /// <summary>
        /// Where GetNewUID starts its scan for a free BlocksArray slot.
        /// </summary>
        public ushort LastUID = 0;
       

        /// <summary>
        /// Uses a generator that is already built, marks the instance as not a server, and starts
        /// no worker threads and no biome loading. A missing TerrainSave is replaced by a default
        /// ITerrainSave, which gets Init(this) before any other use.
        /// </summary>
        public TerrainWorldServer(WorldGenerator Generator, ITerrainSave TerrainSave = null)
        {
            if (GeneralLog.DrawLogs)
                GeneralLog.Log("Server Starting client side");
            this.Generator = Generator;


            this.IsServer = false;

            if (TerrainSave == null)
                TerrainSave = new ITerrainSave();

            this.TerrainSave = TerrainSave;

            this.TerrainSave.Init(this);
        }
        /// <summary>
        /// Loads the generator from XML at GeneratorPath, initialises saving, loads biomes and
        /// starts the workers; IsServer is true only on this path.
        /// </summary>
        public TerrainWorldServer(string GeneratorPath, ITerrainSave TerrainSave = null, string Seed = null)
        {
            if (GeneralLog.DrawLogs)
                GeneralLog.Log("Server Starting on path :" + GeneratorPath);
            Generator = XmlMgr.GetXMLFile<WorldGenerator>(GeneratorPath);
            // A given seed replaces the world file's before the generators read IntSeed.
            if (Seed != null)
                Generator.Information.Seed = Seed;
            this.IsServer = true;

            if (TerrainSave == null)
                TerrainSave = new ITerrainSave();

            this.TerrainSave = TerrainSave;

            this.TerrainSave.Init(this);

            TerrainSave.LoadBiomes(this.Generator);
            IsRunning = true;
            // One worker per core minus one, at most one per GeneratingThreads slot; a single-core
            // machine therefore starts no WorldThread.
            for (int i = 0; i < Math.Min(Environment.ProcessorCount - 1, GeneratingThreads.Length); i++)
            {
                Threads.Add(new WorldThread(i, this));
            }

        }

        /*
    	 * Stop the Server and Save World if SaveWorld is TRUE
    	 *
    	 */
        public void Stop(bool SaveWorld = true)
        {
            // Queues every block for saving, then polls every 10 ms until the queue is empty. The
            // loop also ends if IsRunning is already false, and it depends on running workers to
            // drain the queue.
            if (SaveWorld)
            {
                GeneralLog.Log("TerrainWorldServer : Saving World...");
                SaveAll();

                while (IsSaving() && IsRunning)
                    System.Threading.Thread.Sleep(10);

                // IsSaving turns false as soon as the last entry is dequeued, before that block's
                // TerrainSave.Save has returned; this fixed pause comes after that point.
                System.Threading.Thread.Sleep(100);
            }
            IsRunning = false;
        }

        /// <summary>
        /// Each stage handles a bounded amount of work and HasTime is checked between stages, so a
        /// short time slice may run only thread 0's tasks.
        /// </summary>
        public void UpdateThread(int ThreadId, IWorldGenerator.HasTimeDelegate HasTime)
        {
            if (ThreadId == 0)
            {
                // Flushing first puts new modifications into each object's Voxels list before that
                // object's UpdateVoxels runs in this same pass.
                FlushVoxels();
                lock (Objects)
                {

                    foreach (TerrainObjectServer TObject in Objects)
                    {
                        // Dirty objects refresh only when the half-unit block tick is also due,
                        // while UpdateVoxels runs on every pass.
                        if (NextUpdate < WorldTime && TObject.IsDirty)
                            TObject.UpdateDirty();
                        TObject.UpdateVoxels();
                    }
                }
                if (NextUpdate < WorldTime)
                {
                    UpdateBlocks();
                }
            }

            if (!HasTime())
                return;
            UpdateSavingBlocks(ThreadId, HasTime);
            if (!HasTime())
                return;
            UpdateClosingVoxels();

            if (!HasTime())
                return;
            UpdateGeneratingBlocks(ThreadId, HasTime);
        }

        /*
         *  Return a New UID for Block
    	**/
        public ushort GetNewUID()
        {
            // Scans up from LastUID to the first free slot and wraps to 0 on reaching 65535, so
            // UID 65535 is never handed out. LastUID stays on the returned slot, so AddBlock must
            // fill that slot before the next call or the same UID comes back. GetBlock does both
            // steps under lock(Blocks).
            while (BlocksArray[LastUID] != null)
            {
                LastUID++;
                if (LastUID >= ushort.MaxValue)
                    LastUID = 0;
            }
            return LastUID;
        }
        /*
         * Return the Block if Block Already created
    	 * or Create block if possible.
    	 */
        public TerrainBlockServer GetBlock(VectorI3 Position, bool Create)
        {
            // Under lock(Blocks) an existing block is returned. A missing one is made only when
            // Create is true: it is taken from the pool, given this server, initialised with a
            // fresh UID and added. With Create false, a missing block gives null.
            TerrainBlockServer Block = null;
            lock (Blocks)
            {
                if (!Blocks.TryGetValue(Position, out Block))
                {
                    if (Create)
                    {
                        // The pool is looked up once and kept in the static field.
                        if (TerrainBlockServerPool == null)
                            TerrainBlockServerPool = PoolManager.Pool.GetPool("TerrainBlockServer");
                        Block = TerrainBlockServerPool.GetData<TerrainBlockServer>();
                        Block.Server = this;

                        Block.Init(Information, Position, GetNewUID());
                        AddBlock(Block);
                    }
                }
            }
            return Block;
        }
        public TerrainBlockServer GetBlock(ushort UID)
        {
            // Array read without a lock; gives null when the UID's slot is free.
            return BlocksArray[UID];
        }
        /*
         * Intern Method for adding Block2Generate and update Neighors 
         */
        public void AddBlock(TerrainBlockServer Block)
        {
            // Runs without its own lock; GetBlock calls it while holding lock(Blocks), the lock
            // that every other use of Blocks takes. Dictionary.Add throws on a position that is
            // already present.
            BlocksArray[Block.UID] = Block;
            Blocks.Add(Block.LocalPosition, Block);

            TerrainBlockServer Block2 = null;
            VectorI3 Pos = new VectorI3();
            // Visits all 27 offsets, and offset (0,0,0) finds the block just added, so its centre
            // slot [1,1,1] points at itself. Each neighbour found is linked both ways through
            // opposite slots: a block one step up in x goes into Block[2,1,1] and gets Block in
            // its own [0,1,1].
            for (int x = -1; x < 2; x++)
            {
                for (int y = -1; y < 2; y++)
                {
                    for (int z = -1; z < 2; z++)
                    {
                        Pos = new VectorI3(x, y, z);
                        if (Blocks.TryGetValue(Block.LocalPosition + Pos, out Block2))
                        {
                            Block[Pos.x + 1, Pos.y + 1, Pos.z + 1] = Block2;
                            Block2[2 - (Pos.x + 1), 2 - (Pos.y + 1), 2 - (Pos.z + 1)] = Block;
                        }
                    }
                }
            }
            // Generation is queued with the block's own OnGenerationDone as the completion
            // callback.
            AddBlockToGenerate(Block, Block.OnGenerationDone);
        }
        /*
         * Intern Method for Removing Block
         */
        public void RemoveBlock(TerrainBlockServer Block)
        {
            if (GeneralLog.DrawLogs)
                GeneralLog.Log("Server", Block.LocalPosition + " Remove Block");
            lock (Blocks)
            {
                // Unlinking runs only if the position was registered, but Close runs in either
                // case.
                if (Blocks.Remove(Block.LocalPosition))
                {
                    BlocksArray[Block.UID] = null;

                    ITerrainBlock Block2 = null;
                    for (int x = -1; x < 2; x++)
                    {
                        for (int y = -1; y < 2; y++)
                        {
                            for (int z = -1; z < 2; z++)
                            {
                                Block2 = Block[x + 1, y + 1, z + 1];
                                if (Block2 != null)
                                {
                                    // Reference comparison skips the centre slot, which holds the
                                    // block itself, so that slot is never cleared.
                                    if ((object)Block2 != (object)Block)
                                    {
                                        // Clears the opposite slot on the neighbour and the
                                        // matching slot here, mirroring the links made in
                                        // AddBlock.
                                        Block2[2 - (x + 1), 2 - (y + 1), 2 - (z + 1)] = null;
                                        Block[x + 1, y + 1, z + 1] = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Block.Close();
        }
        /*
         * Call the Update Method of blocks
         */
        public void UpdateBlocks()
        {
            // NextUpdate is moved before the loop, so the half-unit wait starts from this tick.
            NextUpdate = WorldTime + .5f;
            lock (Blocks)
            {
                foreach (KeyValuePair<VectorI3, TerrainBlockServer> Block in Blocks)
                {
                    Block.Value.Update();
                }
            }

        }
        public void AddObject(TerrainObjectServer Object)
        {
            lock (Objects)
            {
                Objects.Add(Object);
                // Ids are assigned under the lock, so concurrent adds get distinct values.
                Object.Id = ++CurrentID;
            }
        }
        public void RemoveObject(TerrainObjectServer Object)
        {
            lock (Objects)
            {
                Objects.Remove(Object);
            }
        }

        public bool IsSaving()
        {
            // Reads the count without a lock; true while any entry is queued, not while a save is
            // running.
            return !(SavingBlocks.Count == 0);
        }

        public BiomeData GetCurrentGenerating(int ThreadId)
        {
            BiomeData data = GeneratingThreads[ThreadId];
            if (data == null)
                GeneratingThreads[ThreadId] = data = new BiomeData();
            return data;
        }
        public void AddBlockToGenerate(TerrainBlockServer Block, OnBlockEventDelegate OnGenerate)
        {
            lock (Objects)
            {
                // Progress for this block starts at 0; UpdateGeneratingBlocks sets it to 100.
                GeneratingBlocks.Add(new TempTerrainEvent(Block, OnGenerate));
                ProgressSystem.Instance.SetProgress("Generate Terrain : " + Block.LocalPosition.ToString(), 0);
            }
        }

        public bool GetBlockToGenerate(ref TempTerrainEvent Info)
        {
            // Takes the queued entry whose block is closest to any object's CurrentBlockPosition,
            // comparing every block-object pair. Ties keep the earlier entry, and with no objects
            // the first queued entry is taken. Example: blocks at (0,0,0) and (3,0,0) with one
            // object at (2,0,0) give distances 2 and 1, so (3,0,0) goes first.
            float MaxD = float.MaxValue;
            float value = 0;
            lock (Objects)
            {
                if (GeneratingBlocks.Count != 0)
                {
                    Info = GeneratingBlocks[0];
                    foreach (TempTerrainEvent TInfo in GeneratingBlocks)
                    {
                        foreach (TerrainObjectServer TObject in Objects)
                        {
                            value = Vector3.Distance(TInfo.Block.LocalPosition, TObject.CurrentBlockPosition);
                            if (value < MaxD)
                            {
                                MaxD = value;
                                Info = TInfo;
                            }
                        }
                    }
                    // Remove finds the chosen struct by value equality and removes its first
                    // match.
                    GeneratingBlocks.Remove(Info);
                    return true;
                }
            }
            return false;

        }
        public void UpdateGeneratingBlocks(int ThreadId, IWorldGenerator.HasTimeDelegate HasTime)
        {


            // Each worker keeps one job in its BiomeData slot across calls. An empty slot is
            // cleared and filled with the nearest queued block, whose voxel data is then
            // allocated, loaded and prepared. Later calls continue GenerateBlock until it reports
            // completion or the block is dropped.
            BiomeData Info = GetCurrentGenerating(ThreadId);

            if (Info.GeneratingBlock.Block == null)
            {
                Info.Clear();
                if (GetBlockToGenerate(ref Info.GeneratingBlock))
                {
                    Info.StartTime = WorldTime;
                    // GetData returns the data with one reference already counted. The block's UID
                    // is copied onto it, and the generator sees it before the saved content is
                    // loaded.
                    Info.GeneratingBlock.Block.Voxels = Information.GetData(Info.GeneratingBlock.Block.LocalPosition);

                    Info.GeneratingBlock.Block.Voxels.UID = Info.GeneratingBlock.Block.UID;
                    Generator.OnTerrainDataCreate(Info.GeneratingBlock.Block.Voxels);

                    TerrainSave.Load(Info.GeneratingBlock.Block);
                    // Byte data switches flattening off for every thread and for all later blocks.
                    if (Info.GeneratingBlock.Block.Voxels is ByteTerrainDatas)
                        UseFlatten = false;
                    if (UseFlatten)
                    {
                        // The FlattenByteDatas scratch object is kept per thread and
                        // re-initialised for each block, sharing that block's Customs.
                        if (Info.TempTerrainDatas == null)
                            Info.TempTerrainDatas = new FlattenByteDatas();
                        Info.TempTerrainDatas.Init(Info.GeneratingBlock.Block.Voxels.Informations, Info.GeneratingBlock.Block.Voxels.Position);
                        Info.TempTerrainDatas.Customs = Info.GeneratingBlock.Block.Voxels.Customs;
                    }

                    // If time runs out, the job stays in the slot and the next call continues from
                    // the check below.
                    if (!HasTime())
                        return;
                }
            }
            if (Info.GeneratingBlock.Block != null)
            {
                // A block with no objects at this point is not generated further. It is queued for
                // saving with RemoveBlock as the callback, so it leaves the world after it is
                // written, and the slot is freed. The check runs on every call, so it also catches
                // a block emptied during generation.
                if (Info.GeneratingBlock.Block.Objects.Count == 0)
                {
                    ProgressSystem.Instance.SetProgress("Generate Terrain : " + Info.GeneratingBlock.Block.LocalPosition.ToString(), 100);
                    AddBlockToSave(Info.GeneratingBlock.Block, RemoveBlock);
                    Info.GeneratingBlock = new TempTerrainEvent(null, null);
                    Info.StartTime = 0;
                    return;
                }
                // GenerateBlock may take several calls; Generated is passed by ref to carry its
                // state between them, and only a true result finishes the job.
                if (Generator.GenerateBlock((UseFlatten ? Info.TempTerrainDatas : Info.GeneratingBlock.Block.Voxels), Info, ref Info.GeneratingBlock.Block.Generated, HasTime))
                {
                    if (UseFlatten)
                        (Info.TempTerrainDatas as FlattenByteDatas).ApplyTo(Info.GeneratingBlock.Block.Voxels);

                    if (GeneralLog.DrawLogs)
                        GeneralLog.Log("TerrainWorldServer : " + Info.GeneratingBlock.Block.LocalPosition + " Generated Block on Thread " + ThreadId + " in " + (WorldTime - Info.StartTime) + "s");

                    ProgressSystem.Instance.SetProgress("Generate Terrain : " + Info.GeneratingBlock.Block.LocalPosition.ToString(), 100);

                    // For blocks added by AddBlock, this is the block's OnGenerationDone.
                    if (Info.GeneratingBlock.Event != null)
                        Info.GeneratingBlock.Event(Info.GeneratingBlock.Block);
                    Info.GeneratingBlock = new TempTerrainEvent(null, null);
                    Info.StartTime = 0;
                }
            }
        }

        public void AddBlockToSave(TerrainBlockServer Block, OnBlockEventDelegate OnSaved)
        {
            lock (SavingBlocks)
            {
                // Progress for the save starts at 0; UpdateSavingBlocks sets it to 100.
                ProgressSystem.Instance.SetProgress("Save Terrain : " + Block.LocalPosition, 0);
                SavingBlocks.Enqueue(new TempTerrainEvent(Block, OnSaved));
            }
        }
        public void SaveAll()
        {
            lock (Blocks)
            {
                foreach (KeyValuePair<VectorI3, TerrainBlockServer> Block in Blocks)
                {
                    // A null callback keeps the blocks loaded after saving, unlike the RemoveBlock
                    // callback used for emptied blocks.
                    AddBlockToSave(Block.Value, null);
                }
            }
        }
        public bool GetBlockToSave(ref TempTerrainEvent Info)
        {
            lock (SavingBlocks)
            {
                if (SavingBlocks.Count != 0)
                {
                    // Saves are served in queue order, one per call.
                    Info = SavingBlocks.Dequeue();
                    return true;
                }
            }
            return false;
        }
        /*
         * Intern method to Close TerrainData if RefCount == 0
         */
        public void UpdateClosingVoxels()
        {
            lock (ClosingVoxels)
            {
                if (ClosingVoxels.Count != 0)
                {
                    int i = 0;
                    // i is not advanced after RemoveAt, because the next entry moves into slot i.
                    // Entries that are still referenced stay in the list for a later pass.
                    while (i < ClosingVoxels.Count)
                    {
                        if (ClosingVoxels[i].RefCount == 0)
                        {
                            ClosingVoxels[i].Close();
                            ClosingVoxels.RemoveAt(i);
                        }
                        else
                            i++;
                    }
                }
            }
        }
        /*
       * Call TerrainSave.Save method for saving Blocks
       */
        public void UpdateSavingBlocks(int ThreadId, IWorldGenerator.HasTimeDelegate HasTime)
        {
            TempTerrainEvent Info = new TempTerrainEvent();
            if (GetBlockToSave(ref Info))
            {
                // Entries with a null block are dequeued without saving.
                if (Info.Block != null)
                {
                    TerrainSave.Save(Info.Block);
                    ProgressSystem.Instance.SetProgress("Save Terrain : " + Info.Block.LocalPosition, 100);
                    if (Info.Event != null)
                        Info.Event(Info.Block);
                }
            }
        }


        #region Voxel Modifications 

        public void AddVoxelsToClose(TerrainDatas Data)
        {
            lock (ClosingVoxels)
            {
                // Gives back one reference, the one counted by TerrainInformation.GetData, and
                // lists the data so UpdateClosingVoxels closes it once the count reaches zero.
                Data.RefCount--;
                ClosingVoxels.Add(Data);
            }
        }

        /*
         * 
         * Add ServerVoxelModification to the Flush Queue
         * Use the args of Voxels.SetByteAndFloat
         */
        public void ModifyVoxel(TerrainObjectServer TObject, ushort UID, ushort x, ushort y, ushort z, byte Type, float Volume, VoxelModificationType ModType, byte ProcessorID = 0)
        {
            // Edits for an unknown UID are dropped before queueing.
            TerrainBlockServer Block = GetBlock(UID);
            if (Block == null)
                return;
            ServerVoxelModification SVoxel = new ServerVoxelModification();
            SVoxel.ModType = ModType;
            SVoxel.UID = UID;
            SVoxel.x = x;
            SVoxel.y = y;
            SVoxel.z = z;
            SVoxel.Type = Type;
            SVoxel.Volume = Volume;
            // The editing object's Id is stored so FlushVoxels does not send the edit back to it.
            // ProcessorID 0 means a type or volume edit, and higher values pick generator
            // ProcessorID - 1.
            SVoxel.TObject = TObject.Id;
            SVoxel.ProcessorID = ProcessorID;
            // The enqueue takes the same lock that FlushVoxels dequeues under.
            lock (ModifiedVoxels)
            {
                ModifiedVoxels.Enqueue(SVoxel);
            }

        }
        /*
         * Intern MEthod for Flushing Voxels
         * Look in ModifiedVoxel queue and apply all modification
         */
        public void FlushVoxels()
        {
            TerrainBlockServer block = null;


            // Early exit without the lock; an edit enqueued meanwhile is handled on a later flush.
            if (ModifiedVoxels.Count == 0)
                return;

            ServerVoxelModification SVoxel;
            // The lock is held for the whole drain, so ModifyVoxel callers wait until the queue is
            // empty.
            lock (ModifiedVoxels)
            {
                if (GeneralLog.DrawLogs)
                    GeneralLog.Log("Flush Voxels :" + ModifiedVoxels.Count);
                byte Type = 0, NewType = 0;
                float Volume = 0, NewVolume = 0;
                IWorldGenerator item;
                int index;
                while (ModifiedVoxels.Count > 0)
                {
                    SVoxel = ModifiedVoxels.Dequeue();
                    block = GetBlock(SVoxel.UID);
                    if (block == null)
                    {
                        // Edits for blocks removed since queueing are logged and skipped.
                        GeneralLog.LogError("Invalid Block :" + SVoxel.UID);
                        continue;
                    }
                    if (SVoxel.ProcessorID == 0)
                    {

                        block.Voxels.GetByteAndFloat(SVoxel.x, SVoxel.y, SVoxel.z, ref Type, ref Volume);
                        NewVolume = Volume;
                        NewType = Type;
                        switch (SVoxel.ModType)
                        {
                            case VoxelModificationType.SET_TYPE: NewType = SVoxel.Type; break;
                            case VoxelModificationType.SET_VOLUME: NewVolume = SVoxel.Volume; break;
                            case VoxelModificationType.ADD_VOLUME: NewVolume = Volume + SVoxel.Volume; break;
                            case VoxelModificationType.REMOVE_VOLUME: NewVolume = Volume - SVoxel.Volume; break;
                            case VoxelModificationType.SET_TYPE_SET_VOLUME:
                                NewType = SVoxel.Type;
                                NewVolume = SVoxel.Volume; break;
                            case VoxelModificationType.SET_TYPE_ADD_VOLUME:
                                NewVolume = Volume + SVoxel.Volume;
                                NewType = SVoxel.Type; break;
                            case VoxelModificationType.SET_TYPE_REMOVE_VOLUME:
                                NewVolume = Volume - SVoxel.Volume;
                                NewType = SVoxel.Type; break;
                        }
                        // Volume is clamped to 0..2, and a volume driven below zero also resets
                        // the type to 0. Example: volume 1.5 plus 0.8 gives 2.3, stored as 2;
                        // volume 0.3 minus 0.4 gives -0.1, stored as volume 0 with type 0.
                        if (NewVolume < 0)
                        {
                            NewVolume = 0;
                            NewType = 0;
                        }
                        else if (NewVolume > 2)
                        {
                            NewVolume = 2;
                        }
                        // Every generator may veto the change; the first false restores the old
                        // type and volume and stops asking the rest.
                        for (index = 0; index < Generator.Generators.Count; index++)
                        {
                            if (!Generator.Generators[index].OnModifyVoxel(block, SVoxel.TObject, Type, Volume, NewType, NewVolume, SVoxel.x, SVoxel.y, SVoxel.z))
                            {
                                NewType = Type;
                                NewVolume = Volume;
                                break;
                            }
                        }
                        // An unchanged voxel, vetoed or not, is neither written nor forwarded.
                        if (NewVolume == Volume && NewType == Type)
                            continue;

                        block.Voxels.SetByteAndFloat(SVoxel.x, SVoxel.y, SVoxel.z, NewType, NewVolume);
                    }
                    else
                    {
                        // ProcessorID is 1-based here, and a value above the generator count is
                        // dropped. A false from ModifyCustomData also drops the edit, and that
                        // call may change the record through ref before it is forwarded.
                        if (SVoxel.ProcessorID > Generator.Generators.Count)
                            continue;
                        item = Generator.Generators[SVoxel.ProcessorID - 1];
                        if (!item.ModifyCustomData(block, ref SVoxel))
                            continue;
                    }

                    // Every object in the block except the one that made the edit receives it; the
                    // record carries the requested Type and Volume, not the clamped values written
                    // above.
                    foreach (TerrainObjectServer TObj in block.Objects)
                    {
                        if (TObj.Id != SVoxel.TObject)
                        {
                            TObj.Voxels.Add(SVoxel);
                        }
                    }
                }
            }
        }

        #endregion
        


    }


}
