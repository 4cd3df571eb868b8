/*
 * Stores named LibNoise sources (BiomeNoise) and presets that combine them, and builds a noise
 * module graph from a preset. NoisePreset.GetModule switches on its Computation and resolves its
 * PresetA, PresetB and PresetC names through the NoisesContainer passed in. It recurses into each
 * input before wrapping the results in the matching LibNoise modifier, while leaf presets read a
 * BiomeNoise by NoiseName and initialise it with the seed. Presets refer to each other only by
 * Name, so NoisesContainer blanks matching references when a preset or noise is removed. GetBiomes
 * walks the same data to list biome names, following nested containers, and Save/Load persist the
 * container as XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using System;
using System.Reflection;
using System.IO; 
using LibNoise;
 
namespace TerrainEngine
{
    /// <summary>
    /// Preset/Biome noise information for select
    /// </summary>
    [Serializable]
    public class NoisePreset
    {
        public string Name = "";
        public NoiseComputations Computation;
        /// <summary>
        /// Noise name
        /// </summary>
        public string NoiseName;
        /// <summary>
        /// Left
        /// </summary>
        public string PresetA;
        /// <summary>
        /// Right
        /// </summary>
        public string PresetB;
        /// <summary>
        /// Select
        /// </summary>
        public string PresetC;
        /// <summary>
        /// Select options noises
        /// </summary>
        public List<NoiseNameValues> NameNoises = new List<NoiseNameValues>();
        /// <summary>
        /// Edge Falloff
        /// </summary>
        public float EdgeFalloff;
        /// <summary>
        /// Select Bounds
        /// </summary>
        public Vector2 Bounds;
        /// <summary>
        /// Control Points
        /// </summary>
        public List<float> ControlPoints = new List<float>();
        /// <summary>
        /// Terrace invert
        /// </summary>
        public bool InvertTerrace;
        /// <summary>
        /// NoiseContainer Integration
        /// </summary>
        [XmlIgnore]
        public BiomeNoisesContainer NoiseScript_Container;
        /// <summary>
        /// Used only by the NOISES_CONTAINER computation, which builds from this nested container
        /// instead of the one passed to GetModule.
        /// </summary>
        public NoisesContainer Noises_Container;
        /// <summary>
        /// Name of the preset looked up in Noises_Container; defaults to Main, the same root name
        /// GetGlobalNoise uses.
        /// </summary>
        public string MainNoise_Container = "Main";
        public NoisePreset()
        {
            // The tick count gives a new preset a nonempty name, which matters because GetPreset
            // returns null for empty names.
            Name = DateTime.Now.Ticks.ToString();
        }
        public NoisePreset(string Name)
        {
            this.Name = Name;
        }
        /// <summary>
        /// Builds the module tree for this preset by recursion: each input name is looked up in
        /// Biome and its own GetModule is called with the same Biome and Seed, so one seed reaches
        /// every leaf. A missing input preset makes the call return null instead of a partial
        /// modifier.
        /// </summary>
        public IModule GetModule(NoisesContainer Biome, int Seed = 0)
        {
            try
            {
                switch (Computation)
                {
                    // The two-input computations (ADD, LARGER_OUTPUT, MULTIPLY, POWER,
                    // SMALLER_OUTPUT) share this shape, with PresetA as the first source and
                    // PresetB as the second.
                    case NoiseComputations.ADD:
                        {
                            NoisePreset A = Biome.GetPreset(PresetA);
                            NoisePreset B = Biome.GetPreset(PresetB);
                            if (A == null || B == null)
                                return null;
                            return new LibNoise.Modifiers.Add(A.GetModule(Biome, Seed), B.GetModule(Biome, Seed));
                        }
                    case NoiseComputations.BLEND:
                        {
                            NoisePreset A = Biome.GetPreset(PresetA);
                            NoisePreset B = Biome.GetPreset(PresetB);
                            NoisePreset C = Biome.GetPreset(PresetC);
                            if (A == null || B == null || C == null)
                                return null;
                            return new LibNoise.Modifiers.Blend(A.GetModule(Biome, Seed), B.GetModule(Biome, Seed), C.GetModule(Biome, Seed));
                        }
                    case NoiseComputations.LARGER_OUTPUT:
                        {
                            NoisePreset A = Biome.GetPreset(PresetA);
                            NoisePreset B = Biome.GetPreset(PresetB);
                            if (A == null || B == null)
                                return null;
                            return new LibNoise.Modifiers.LargerOutput(A.GetModule(Biome, Seed), B.GetModule(Biome, Seed));
                        }
                    case NoiseComputations.MULTIPLY:
                        {
                            NoisePreset A = Biome.GetPreset(PresetA);
                            NoisePreset B = Biome.GetPreset(PresetB);
                            if (A == null || B == null)
                                return null;
                            return new LibNoise.Modifiers.Multiply(A.GetModule(Biome, Seed), B.GetModule(Biome, Seed));
                        }
                    case NoiseComputations.POWER:
                        {
                            NoisePreset A = Biome.GetPreset(PresetA);
                            NoisePreset B = Biome.GetPreset(PresetB);
                            if (A == null || B == null)
                                return null;
                            return new LibNoise.Modifiers.Power(A.GetModule(Biome, Seed), B.GetModule(Biome, Seed));
                        }
                    case NoiseComputations.SELECT:
                        {
                            NoisePreset A = Biome.GetPreset(PresetA);
                            NoisePreset B = Biome.GetPreset(PresetB);
                            NoisePreset C = Biome.GetPreset(PresetC);
                            if (A == null || B == null || C == null)
                                return null;
                            // PresetC goes first as the control module, with A and B as the two
                            // sources; Bounds.x and Bounds.y become the lower and upper bound.
                            LibNoise.Modifiers.Select Slt = new LibNoise.Modifiers.Select(C.GetModule(Biome, Seed), A.GetModule(Biome, Seed), B.GetModule(Biome, Seed));
                            Slt.SetBounds(Bounds.x, Bounds.y);
                            Slt.EdgeFalloff = EdgeFalloff;
                            return Slt;
                        }
                    case NoiseComputations.SMALLER_OUTPUT:
                        {
                            NoisePreset A = Biome.GetPreset(PresetA);
                            NoisePreset B = Biome.GetPreset(PresetB);
                            if (A == null || B == null)
                                return null;
                            return new LibNoise.Modifiers.SmallerOutput(A.GetModule(Biome, Seed), B.GetModule(Biome, Seed));
                        }
                    case NoiseComputations.NOISESELECTER:
				        {
					        // Each entry's Module is overwritten in place on every build, so
					        // NameNoises holds the modules from the latest call; a name with no
					        // matching preset leaves a null Module.
					        for(int i=0;i<NameNoises.Count;i++)
						        NameNoises[i].Module = Biome.GetPresetModule(Biome, Seed,NameNoises[i].Name);
					        // The control module comes from PresetC through GetPresetModule, which
					        // returns null when the name is missing rather than ending this build.
					        LibNoise.Modifiers.NoiseSelecter Slt = new LibNoise.Modifiers.NoiseSelecter(Biome.GetPresetModule(Biome, Seed,PresetC), NameNoises);
					        return Slt;
				        }
                    case NoiseComputations.NOISES_CONTAINER:
                    {
                    if (Noises_Container == null)
                        return null;
                        // Both the lookup and the build use the nested container, so names inside
                        // it never resolve against Biome.
                        NoisePreset P = Noises_Container.GetPreset(MainNoise_Container);
                    if (P == null)
                        return null;
                        return P.GetModule(Noises_Container,Seed);
                    }
                    case NoiseComputations.TERRACE:
                    {
                            NoisePreset A = Biome.GetPreset(PresetA);
                            if (A == null)
                                return null;
                             // Terrace uses only PresetA; this preset's ControlPoints list and
                             // InvertTerrace flag are assigned to the module's properties.
                             return (new LibNoise.Modifiers.Terrace(A.GetModule(Biome, Seed)) { ControlPoints = ControlPoints, InvertTerraces = InvertTerrace });
                    }
                }
            }
            catch (Exception e)
            { GeneralLog.LogError("NoisePreset: " + Name + ",PresetA:" + PresetA + ",B:" + PresetB + ",C:" + PresetC + ",Noise:" + NoiseName + "\n" + e.ToString()); }
            // Reached for the Noise computation, for any Computation the switch does not handle,
            // and after an exception has been logged: the preset is then treated as a leaf that
            // reads the BiomeNoise named NoiseName.
            var N= Biome.GetNoise(NoiseName);
            if (N == null)
                return null;
            // Init(Seed) runs on every build, so a BiomeNoise shared by several presets is
            // reseeded each time one of them is built.
            N.Init(Seed);
            return N.Noise;
        }
    }
    /// <summary>
    /// Container of noise
    /// </summary>
    [Serializable]
    public class NoisesContainer
    {
        /// <summary>
        /// Noises holds the leaf sources and NoisesPreset the combinations; lookups by Name return
        /// the first match.
        /// </summary>
        public List<BiomeNoise> Noises = new List<BiomeNoise>();
        public List<NoisePreset> NoisesPreset = new List<NoisePreset>();

        public bool IsValid()
        {
            return Noises != null && NoisesPreset != null;
        }
        public BiomeNoise GetNoise(string Name)
        {
            foreach (var noise in Noises)
                if (noise.Name == Name)
                    return noise;
            return null;
        }
        public IModule GetNoiseModule(string Name)
        {
            foreach (var noise in Noises)
                if (noise.Name == Name)
                    return noise.GetModule();
            return null;
        }
        /// <summary>
        /// Returns the index of this instance or 0 when it is absent, the same value a match at
        /// index 0 gives.
        /// </summary>
        public int GetNoise(BiomeNoise Noise)
        {
            for (int i = 0; i < Noises.Count; i++)
                if (Noises[i] == Noise)
                    return i;
            return 0;
        }
        /// <summary>
        /// Null or empty names return null at once, so references blanked by RemovePreset or
        /// RemoveNoise resolve to nothing and make GetModule return null.
        /// </summary>
        public NoisePreset GetPreset(string Name)
        {
            if (Name == null || Name.Length == 0)
                return null;
            foreach (var noise in NoisesPreset)
                if (noise.Name == Name)
                    return noise;
            return null;
        }
        public IModule GetPresetModule(NoisesContainer Biome, int Seed, string Name)
        {
            var Pre = GetPreset(Name);
            if (Pre != null)
                return Pre.GetModule(Biome,Seed);
            return null;
        }
        public NoisePreset GetPreset(int Id)
        {
            if (Id >= NoisesPreset.Count)
                return null;
            return NoisesPreset[Id];
        }
        public int GetPreset(NoisePreset Preset)
        {
            for (int i = 0; i < NoisesPreset.Count; i++)
                if (NoisesPreset[i] == Preset)
                    return i;
            return 0;
        }
        /// <summary>
        /// Finds the leaf preset that wraps this noise: Computation Noise with a matching
        /// NoiseName.
        /// </summary>
        public NoisePreset GetPreset(BiomeNoise Noise)
        {
            foreach (var noise in NoisesPreset)
                if (noise.Computation == NoiseComputations.Noise && noise.NoiseName == Noise.Name)
                    return noise;
            return null;
        }
        /// <summary>
        /// The wrapping preset found first also matches on NoiseName in the loop, so the result is
        /// true whenever GetPreset(Noise) finds one; false means no Noise preset wraps this
        /// BiomeNoise.
        /// </summary>
        public bool IsNoisePreset(BiomeNoise Noise)
        {
            var Pre = GetPreset(Noise);
            if (Pre == null)
                return false;
            foreach (var noise in NoisesPreset)
                if (noise.PresetA == Pre.Name || noise.PresetB == Pre.Name || noise.NoiseName == Noise.Name)
                    return true;
            return false;
        }
        /// <summary>
        /// Removes the preset, then blanks its name wherever another preset uses it as PresetA,
        /// PresetB or PresetC, so those presets build to null from then on.
        /// </summary>
        public void RemovePreset(NoisePreset Preset)
        {
            NoisesPreset.Remove(Preset);
            foreach (var noise in NoisesPreset)
            {
                if (noise != null && Preset != null)
                {
                    if (noise.PresetA == Preset.Name)
                        noise.PresetA = "";
                    if (noise.PresetB == Preset.Name)
                        noise.PresetB = "";
                    if (noise.PresetC == Preset.Name)
                        noise.PresetC = "";
                }
            }
        }
        /// <summary>
        /// Presets whose NoiseName matched are blanked, not removed, so they stay in NoisesPreset.
        /// </summary>
        public void RemoveNoise(BiomeNoise Noise)
        {
            Noises.Remove(Noise);
            foreach (var noise in NoisesPreset)
                if (noise.NoiseName == Noise.Name)
                    noise.NoiseName = "";
        }
        /// <summary>
        /// Builds from the preset named Main as the root of the graph, or returns null when there
        /// is none.
        /// </summary>
        public IModule GetGlobalNoise(int Seed)
        {
            var Preset = GetPreset("Main");
            if (Preset != null)
                return Preset.GetModule(this, Seed);
            return null;
        }
        /// <summary>
        /// Fills Biomes with each biome noise that a Noise preset wraps, keyed by name; an existing
        /// key is never overwritten, so the first name added wins. Names listed by a NoiseSelecter
        /// precalculation are added with a null value, and a volcano noise named Peak also adds
        /// Peakcenter and Peakriver pointing at the same noise. Nested containers from
        /// NOISES_CONTAINER presets are visited last, recursively.
        /// </summary>
        public void GetBiomes(Dictionary<string, BiomeNoise> Biomes)
        {
            foreach (var it in Noises)
                if (it != null)
                {
                    if (IsNoisePreset(it))
                        if (it.IsBiome)
                        {
                            if (!Biomes.ContainsKey(it.Name))
                            {
                                Biomes.Add(it.Name, it);
                            }
                            if (it.PreCalculations != null)
                                foreach (var Precalculation in it.PreCalculations)
                                {
                                    if (Precalculation.Name == BiomeNoise.BiomePreCalculationTypes.NoiseSelecterName)
                                        foreach (var Value in Precalculation.NameNoises)
                                        {
                                            if (!Biomes.ContainsKey(Value.Name))
                                            {
                                                Biomes.Add(Value.Name, null);
                                            }
                                        }
                                }
                            if (it.NoiseType == BiomeNoise.NoiseTypes.VolcanoNoise)
                            {
                                string CraterName = it.Name + "center";
                                string RiverName = it.Name + "river";
                                if (!Biomes.ContainsKey(CraterName))
                                {
                                    Biomes.Add(CraterName, it);
                                }
                                if (!Biomes.ContainsKey(RiverName))
                                {
                                    Biomes.Add(RiverName, it);
                                }
                            }
                        }
                }
            foreach (var it in NoisesPreset)
                if (it != null)
                {
                    if (it.Computation == NoiseComputations.NOISES_CONTAINER)
                        if (it.Noises_Container != null)
                            it.Noises_Container.GetBiomes(Biomes);
                }
        }

        /// <summary>
        /// Path is joined with a forward slash onto the directory of the executing assembly, and
        /// Load reads from the same place, so both take the same relative path.
        /// </summary>
        public static void Save(string Path, NoisesContainer Container)
        {
            XmlMgr.SaveXMLFile(System.IO.Path.GetDirectoryName(
            System.Reflection.Assembly.GetExecutingAssembly().Location) + "/" + Path,Container);
        }
        public static NoisesContainer Load(string Path)
        {
            NoisesContainer Map = XmlMgr.GetXMLFile<NoisesContainer>(System.IO.Path.GetDirectoryName(
            System.Reflection.Assembly.GetExecutingAssembly().Location) + "/" + Path);
            return Map;
        }
    }
}
