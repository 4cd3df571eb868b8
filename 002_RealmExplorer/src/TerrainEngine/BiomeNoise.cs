/*
 * Serializable settings for one noise source, turned into a LibNoise module chain by Init. Init
 * builds the base generator chosen by NoiseType and names it. When IsBiome is set, it stores the
 * name's hash. It then wraps the generator in a ScaleInput by Frequency and YFrequency and stacks
 * the PreCalculations modifiers in list order. GetNoise samples the built chain, GetModule
 * rebuilds it with seed 0, and GetPreview draws that rebuilt chain into a grayscale texture.
 */
using LibNoise;
using LibNoise.Modifiers;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

namespace TerrainEngine
{
    [Serializable]
    public class BiomeNoise
    {
        /// <summary>
        /// Set on the base generator by Init and hashed into its NameHashcode when IsBiome is true;
        /// otherwise that hash is 0.
        /// </summary>
        public String Name = "";
        public bool IsBiome = true;

        public NoiseTypes NoiseType = NoiseTypes.Perlin;
        /// <summary>
        /// Octaves, Persistence and Lacunarity reach only the generators that take them. Spheres,
        /// Voronoi, the turbulence types and NameNoise ignore all three, and the ridged types
        /// ignore Persistence.
        /// </summary>
        public int Octaves = 9;
        /// <summary>
        /// Frequency does not set a generator's own frequency, which Init fixes per type. It scales
        /// the X and Z input in the ScaleInput wrapper added after the switch, and YFrequency
        /// scales Y there.
        /// </summary>
        public float Frequency = 1;
        public float YFrequency = 1;
        public float Persistence = 0.5f;
        public float Lacunarity = 2;
        /// <summary>
        /// CraterSize and CraterHeight are read only for VolcanoNoise.
        /// </summary>
        public float CraterSize = 0.1f;
        public float CraterHeight = 0.1f;

        /// <summary>
        /// Added to the Init seed for the seeded generators. Spheres, NameNoise, ConstantSpheres
        /// and VolcanoNoise receive no seed at all.
        /// </summary>
        public int SeedOffset = 0;

        /// <summary>
        /// Applied in list order by AddPrecalculation, each entry wrapping the result so far, so
        /// the last entry is the outermost module; null means no modifiers.
        /// </summary>
        public List<PrecalculationInformations> PreCalculations;
        public enum BiomePreCalculationTypes
        {
            ExponentialOutput, // ExponentialOutput
            ClampOutput, // ClampOutput
            InvertOutput,
            InvertInput, // InvertInput
            Power,
            BiasOutput, // BiasOutput
            ScaleBias, // ScaleBias
            ScaleOutput, // ScaleOutput
            ScaleInput, // ScaleInput
            NoiseSelecterName, // NoiseSelecterName
            ZeroToOneOutput, //ZeroToOneOutput
            BiasScaleOutput, // BiasScaleOutput
            TerraceOutput, // TerraceOutput
        };

        [Serializable]
        public class PrecalculationInformations
        {
            public BiomePreCalculationTypes Name = BiomePreCalculationTypes.BiasOutput;
            public float LowerBound;
            public float UpperBound;
            public float Exponent;
            public float Scale;
            public float Bias;
            public string OptionalNoise1;
            public string OptionalNoise2;
            public List<LibNoise.NoiseNameValues> NameNoises;
            public Vector3 ScaleInput = new Vector3();
            public List<float> ControlPoints = new List<float>();
        }

        public delegate float FormulaFunction(float a, float b);

        public enum NoiseTypes
        {
            Billow, // Billow = 0,
            FastBillow, // FastBillow = 1,
            FastNoise, // FastNoise = 2,
            FastRidgedMultifractal, // FastRidgedMultifractal = 3,
            FastTurbulence, // FastTurbulence = 4,
            Perlin, // Perlin = 5,
            RidgedMultifractal, // RidgedMultifractal = 6,
            Spheres, // Spheres = 7,
            Turbulence, // Turbulence = 8,
            Voronoi, // Voronoi = 9,
            NameNoise, // NameNoise
            ConstantSpheres,
            VolcanoNoise,
        };

        /// <summary>
        /// Null until Init runs; Noise and GetNoise read it without building it, so Init must come
        /// first.
        /// </summary>
        private LibNoise.IModule _noise;
        public LibNoise.IModule Noise { get { return this._noise; } }

        [XmlIgnore]
        [NonSerialized]
        public Texture2D PreviewTexture;

        /// <summary>
        /// Each call builds a fresh chain and replaces the previous one, so the last seed passed
        /// wins.
        /// </summary>
        public void Init(int Seed)
        {
            switch (NoiseType)
            {
                // Generator frequencies are fixed inside each case; the configured Frequency is
                // applied afterwards through the ScaleInput wrapper.
                case NoiseTypes.Perlin:
                    _noise = new LibNoise.Perlin();
                    ((Perlin)_noise).Seed = Seed + SeedOffset;
                    ((Perlin)_noise).Lacunarity = Lacunarity;
                    ((Perlin)_noise).OctaveCount = Octaves;
                    ((Perlin)_noise).Persistence = Persistence;
                    ((Perlin)_noise).Frequency = 0.998f;
                    break;
                case NoiseTypes.Billow:
                    _noise = new LibNoise.Billow();
                    ((Billow)_noise).Seed = Seed + SeedOffset;
                    ((Billow)_noise).Lacunarity = Lacunarity;
                    ((Billow)_noise).OctaveCount = Octaves;
                    ((Billow)_noise).Persistence = Persistence;
                    ((Billow)_noise).Frequency = 0.998f;
                    break;
                case NoiseTypes.FastBillow:
                    _noise = new LibNoise.FastBillow();
                    ((FastBillow)_noise).Seed = Seed + SeedOffset;
                    ((FastBillow)_noise).Lacunarity = Lacunarity;
                    ((FastBillow)_noise).OctaveCount = Octaves;
                    ((FastBillow)_noise).Persistence = Persistence;
                    ((FastBillow)_noise).Frequency = 0.998f;
                    break;
                case NoiseTypes.FastNoise:
                    _noise = new LibNoise.FastNoise();
                    ((FastNoise)_noise).Seed = Seed + SeedOffset;
                    ((FastNoise)_noise).Lacunarity = Lacunarity;
                    ((FastNoise)_noise).OctaveCount = Octaves;
                    ((FastNoise)_noise).Persistence = Persistence;
                    ((FastNoise)_noise).Frequency = 0.998f;
                    break;
                case NoiseTypes.FastRidgedMultifractal:
                    _noise = new LibNoise.FastRidgedMultifractal();
                    ((FastRidgedMultifractal)_noise).Seed = Seed + SeedOffset;
                    ((FastRidgedMultifractal)_noise).Lacunarity = Lacunarity;
                    ((FastRidgedMultifractal)_noise).OctaveCount = Octaves;
                    ((FastRidgedMultifractal)_noise).Frequency = 0.998f;
                    break;
                case NoiseTypes.FastTurbulence:
                    // The inner Perlin keeps its default settings; only the turbulence module
                    // receives the seed and frequency.
                    _noise = new LibNoise.FastTurbulence(new LibNoise.Perlin());
                    ((FastTurbulence)_noise).Seed = Seed + SeedOffset;
                    ((FastTurbulence)_noise).Frequency = 0.998f;
                    break;
                case NoiseTypes.RidgedMultifractal:
                    _noise = new LibNoise.RidgedMultifractal();
                    ((RidgedMultifractal)_noise).Seed = Seed + SeedOffset;
                    ((RidgedMultifractal)_noise).Lacunarity = Lacunarity;
                    ((RidgedMultifractal)_noise).OctaveCount = Octaves;
                    ((RidgedMultifractal)_noise).Frequency = 0.998f;
                    break;
                case NoiseTypes.Spheres:
                    _noise = new LibNoise.Spheres();
                    ((Spheres)_noise).Frequency = 1;
                    break;
                case NoiseTypes.Turbulence:
                    _noise = new LibNoise.Turbulence(new LibNoise.Perlin());
                    ((Turbulence)_noise).Seed = Seed + SeedOffset;
                    ((Turbulence)_noise).Frequency = 1;
                    break;
                case NoiseTypes.Voronoi:
                    _noise = new LibNoise.Voronoi();
                    ((Voronoi)_noise).Seed = Seed + SeedOffset;
                    ((Voronoi)_noise).Frequency = 1;
                    break;
                case NoiseTypes.NameNoise:
                    _noise = new LibNoise.NameNoise();
                    // NameNoise forces IsBiome on, and the field stays changed afterwards, so its
                    // name is always hashed.
                    IsBiome = true;
                    break;
                case NoiseTypes.ConstantSpheres:
                    _noise = new LibNoise.ConstantSpheres();
                    ((ConstantSpheres)_noise).Lacunarity = Lacunarity;
                    ((ConstantSpheres)_noise).Persistence = Persistence;
                    ((ConstantSpheres)_noise).YFrequency = (double)YFrequency;
                    break;
                case NoiseTypes.VolcanoNoise:
                    _noise = new LibNoise.VolcanoNoise();
                    ((VolcanoNoise)_noise).Lacunarity = Lacunarity;
                    ((VolcanoNoise)_noise).Persistence = Persistence;
                    ((VolcanoNoise)_noise).YFrequency = (double)YFrequency;
                    ((VolcanoNoise)_noise).CraterSize = (double)CraterSize;
                    ((VolcanoNoise)_noise).CraterHeight = (double)CraterHeight;
                    break;
            }

            // Name and hash are set before any wrapping, so they stay on the innermost generator,
            // not on the module Noise returns.
            _noise.SetName(Name);

            if (IsBiome)
                _noise.NameHashcode = Name.GetHashCode();
            else
                _noise.NameHashcode = 0;

            // Example: Frequency 2 and YFrequency 0.5 make a sample at (10, 4, 10) read the
            // generator at (20, 2, 20).
            _noise = new LibNoise.Modifiers.ScaleInput(_noise, Frequency, YFrequency, Frequency);
            AddPrecalculation(ref _noise, PreCalculations);
        }

        /// <summary>
        /// Replaces Noise with each wrapper in turn. Example: the list [ClampOutput, ScaleOutput]
        /// yields ScaleOutput(ClampOutput(base)), so clamping happens before scaling. A null list
        /// leaves Noise unchanged.
        /// </summary>
        public static void AddPrecalculation(ref IModule Noise, List<PrecalculationInformations> PreCalculations)
        {
            if (PreCalculations != null)
            {
                for (int i = 0; i < PreCalculations.Count; i++)
                {
                    switch (PreCalculations[i].Name)
                    {
                        case BiomePreCalculationTypes.ClampOutput:
                            Noise = new LibNoise.Modifiers.ClampOutput(Noise);
                            ((ClampOutput)Noise).SetBounds(PreCalculations[i].LowerBound, PreCalculations[i].UpperBound);
                            break;
                        case BiomePreCalculationTypes.ExponentialOutput:
                            Noise = new LibNoise.Modifiers.ExponentialOutput(Noise, PreCalculations[i].Exponent);
                            break;
                        case BiomePreCalculationTypes.InvertInput:
                            Noise = new LibNoise.Modifiers.InvertInput(Noise);
                            break;
                        case BiomePreCalculationTypes.InvertOutput:
                            Noise = new LibNoise.Modifiers.InvertOutput(Noise);
                            break;
                        case BiomePreCalculationTypes.ScaleBias:
                            Noise = new LibNoise.Modifiers.ScaleBiasOutput(Noise);
                            ((ScaleBiasOutput)Noise).Scale = PreCalculations[i].Scale;
                            ((ScaleBiasOutput)Noise).Bias = PreCalculations[i].Bias;
                            break;
                        case BiomePreCalculationTypes.ZeroToOneOutput:
                            // Uses a fixed Bias of 1 and Scale of 0.5, ignoring the entry's own
                            // Scale and Bias; BiasScaleOutput below takes them from the entry.
                            Noise = new LibNoise.Modifiers.BiasScaleOutput(Noise);
                            ((BiasScaleOutput)Noise).Bias = 1;
                            ((BiasScaleOutput)Noise).Scale = 0.5;
                            break;
                        case BiomePreCalculationTypes.BiasOutput:
                            Noise = new LibNoise.Modifiers.BiasOutput(Noise, PreCalculations[i].Bias);
                            break;
                        case BiomePreCalculationTypes.ScaleInput:
                            Noise = new LibNoise.Modifiers.ScaleInput(Noise, PreCalculations[i].ScaleInput.x, PreCalculations[i].ScaleInput.y, PreCalculations[i].ScaleInput.z);
                            break;
                        case BiomePreCalculationTypes.BiasScaleOutput:
                            Noise = new LibNoise.Modifiers.BiasScaleOutput(Noise);
                            ((BiasScaleOutput)Noise).Scale = PreCalculations[i].Scale;
                            ((BiasScaleOutput)Noise).Bias = PreCalculations[i].Bias;
                            break;
                        case BiomePreCalculationTypes.ScaleOutput:
                            Noise = new LibNoise.Modifiers.ScaleOutput(Noise, (double)PreCalculations[i].Scale);
                            break;
                        case BiomePreCalculationTypes.NoiseSelecterName:
                            Noise = new LibNoise.NoiseSelecterName(Noise, PreCalculations[i].NameNoises);
                            break;
                        case BiomePreCalculationTypes.TerraceOutput:
                            Noise = new LibNoise.Modifiers.Terrace(Noise);
                            ((Terrace)Noise).ControlPoints = PreCalculations[i].ControlPoints;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Passes no NoiseBuilder to the chain and needs Init to have built it.
        /// </summary>
        public float GetNoise(float x, float y, float z)
        {
            NoiseBuilder B = null;

            return (float)this.Noise.GetValue((double)x, (double)y, (double)z, B);
        }

        /// <summary>
        /// Rebuilds with seed 0 on every call, replacing any chain built by an earlier Init with
        /// another seed. After a preview, Noise and GetNoise therefore sample the seed-0 chain.
        /// </summary>
        public LibNoise.IModule GetModule()
        {
            Init(0);
            return _noise;
        }

        public Texture2D GetPreview(int SizeX, int SizeY, bool Update)
        {
            LibNoise.IModule Noise = GetModule();

            if (Noise == null)
                return null;

            // When Update is false, the cached texture is returned as is, or null if none was
            // drawn yet; the module is rebuilt either way.
            if (Update)
            {
                // The texture is reallocated only when it is missing or the requested size
                // changed.
                if (PreviewTexture == null || PreviewTexture.width != SizeX || PreviewTexture.height != SizeY)
                    PreviewTexture = new Texture2D(SizeX, SizeY);

                int x, y;
                float Value = 0;
                Color col = new Color();
                for (x = 0; x < SizeX; x++)
                {
                    for (y = 0; y < SizeY; y++)
                    {
                        // Pixel x and y map to noise X and Z at Y 0, and (v + 1) * 0.5 turns -1
                        // into 0, 1 into 1 and -0.4 into 0.3.
                        Value = (float)(Noise.GetValue((double)x, 0, (double)y, null) + 1) * 0.5f;
                        col.r = col.g = col.b = Value;
                        col.a = 1;
                        PreviewTexture.SetPixel(x, y, col);
                    }
                }

                // Apply uploads the SetPixel changes to the GPU; without it the texture keeps
                // showing its old pixels.
                PreviewTexture.Apply();
            }

            return PreviewTexture;
        }
    }
}
