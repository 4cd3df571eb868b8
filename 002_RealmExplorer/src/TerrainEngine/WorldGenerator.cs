/*
 * Keeps the ordered list of world generators and runs them for one terrain block. AddGenerator
 * attaches each generator to this world, its information and its palette before calling Init and
 * giving it a UID. GenerateBlock advances BiomeData.GeneratorId through the list one call at a
 * time, moving on only when the current generator reports it is finished. DelegateGenerator wraps
 * a plain delegate either as a normal generation step or as a hook that runs during another
 * generator's custom stage.
 */
namespace TerrainEngine
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;

    using UnityEngine;

    using Debug = System.Diagnostics.Debug;

    public class DelegateGenerator : IWorldGenerator
    {
        public WorldGenerator.GenerateDelegate Delegate;

        public bool IsCustomGenerate;

        public DelegateGenerator(WorldGenerator.GenerateDelegate Delegate)
        {
            this.Delegate = Delegate;
        }

        public DelegateGenerator(WorldGenerator.GenerateDelegate Delegate, bool IsCustomGenerate)
        {
            this.Delegate = Delegate;
            this.IsCustomGenerate = IsCustomGenerate;
        }

        public override bool Generate(TerrainDatas Block, BiomeData Data, IWorldGenerator.HasTimeDelegate HasTime)
        {
            // A custom delegate does nothing in the normal pass and reports finished at once, so
            // it only runs through OnCustomGenerate.
            if (this.IsCustomGenerate)
            {
                return true;
            }

            return this.Delegate(Block, Data, HasTime);
        }

        public override void OnCustomGenerate(IWorldGenerator Parent, TerrainDatas Block, BiomeData Data, IWorldGenerator.HasTimeDelegate HasTime)
        {
            if (this.IsCustomGenerate)
            {
                // The delegate's return value is ignored here.
                Delegate(Block, Data, HasTime);
            }
        }
    }

    [System.Serializable]
    public class WorldGenerator
    {
        public string InformationPath;

        public TerrainInformation Information;

        public VoxelInformation[] Palette;

        public List<GeneratorInformation> GeneratorsFiles = new List<GeneratorInformation>();

        [System.Xml.Serialization.XmlIgnore]
        public List<IWorldGenerator> Generators = new List<IWorldGenerator>();

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, System.Type> GeneratorsTypes = new Dictionary<string, System.Type>();

        public WorldGenerator()
        {
        }

        public WorldGenerator(string InformationPath)
        {
            this.InformationPath = InformationPath;
        }

        public virtual VoxelTypes GetType(byte Type)
        {
            return this.Palette[Type].VoxelType;
        }

        /// <summary>
        /// Sorts by ascending priority. Equal priorities compare as 0, and List.Sort does not keep
        /// their relative order.
        /// </summary>
        public static int PriorityComparer(IWorldGenerator a, IWorldGenerator b)
        {
            if (a.Priority > b.Priority)
            {
                return 1;
            }
            if (a.Priority < b.Priority)
            {
                return -1;
            }
            return 0;
        }

        public void SortGenerators()
        {
            this.Generators.Sort(PriorityComparer);
        }

        public void AddGenerator(IWorldGenerator Gen, bool AddToFile = true)
        {
            GeneralLog.Log("WorldGenerator : Add " + Gen + " : " + Gen.Priority);
            // These are set before Init, which may read Information and Palette.
            Gen.World = this;
            Gen.Information = this.Information;
            Gen.Palette = this.Palette;
            this.Generators.Add(Gen);

            if (AddToFile)
            {
                GeneratorInformation info = new GeneratorInformation();
                info.ClassName = Gen.ClassName;
                info.FileName = Gen.FileName;
                this.GeneratorsFiles.Add(info);
            }

            Gen.Init();
            // The UID is the list count after adding, so the first generator gets 1. It is cast to
            // byte, so a 256th generator would get 0.
            Gen.UID = (byte)this.Generators.Count;
        }

        public bool GenerateBlock(TerrainDatas TData, BiomeData Data, ref bool Generated, IWorldGenerator.HasTimeDelegate HasTime)
        {
            if (!Generated)
            {
                // GeneratorId indexes the generator currently in progress for this block.
                IWorldGenerator generator = this.Generators[Data.GeneratorId];
                try
                {
                    // On finish, the internal state resets and the next generator becomes current.
                    if (generator.Generate(TData, Data, HasTime))
                    {
                        Data.InternalState = 0;
                        Data.GeneratorId++;
                    }
                }
                catch (Exception e)
                {
                    // After an exception GeneratorId does not advance, so the same generator runs
                    // again on the next call.
                    GeneralLog.LogError("Generator Error : Data:" + Data + ",TData:" + TData + ",P:" + (TData != null ? TData.Position.ToString() : "null") + "\n" + e);
                }
                // After the last generator the index wraps to 0 and Generated is set, so later
                // calls return true at once.
                if (Data.GeneratorId >= Generators.Count)
                {
                    Data.GeneratorId = 0;
                    Generated = true;
                    return true;
                }
                return false;
            }
            return true;
        }

        [Serializable]
        public struct GeneratorInformation
        {
            public string FileName;

            public string ClassName;
        }

        public void ExportToXML()
        {
            if (GeneralLog.DrawLogs)
            {
                GeneralLog.Log("WorldGenerator : Exporting Biomes to XML Files");
            }

            string ExePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            foreach (IWorldGenerator gen in this.Generators)
            {

                // Each generator is saved under the world's Biomes folder next to the executing
                // assembly, named by its FileName.
                XmlMgr.SaveXMLFile(ExePath + "\\Worlds\\" + this.Information.FolderName + "\\Biomes\\" + gen.FileName + ".xml", gen);
            }

            // The world generator itself is saved to the same folder as WorldGenerator.xml.
            XmlMgr.SaveXMLFile(ExePath + "\\Worlds\\" + this.Information.FolderName + "\\Biomes\\WorldGenerator.xml", this);
        }

        public delegate bool GenerateDelegate(TerrainDatas Block, BiomeData Data, IWorldGenerator.HasTimeDelegate HasTime);

        public void OnTerrainDataCreate(TerrainDatas Data)
        {
            for (int i = 0; i < Generators.Count; i++)
            {
                // Every generator is notified in list order.
                Generators[i].OnTerrainDataCreate(Data);
            }
        }
    }
}
