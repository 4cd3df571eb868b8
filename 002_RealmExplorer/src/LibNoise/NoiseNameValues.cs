using System;
using System.Xml.Serialization;

namespace LibNoise
{
    /// <summary>
    /// A name with the range of control values that picks it: a preset for NoiseSelecter, a biome
    /// name for NoiseSelecterName. Read from the generator XML files.
    /// </summary>
    [Serializable]
    public class NoiseNameValues
    {
        public string Name = "";

        /// <summary>
        /// Control values from MinValue to MaxValue (both included) pick this entry.
        /// </summary>
        public float MinValue;
        public float MaxValue;

        /// <summary>
        /// The module of the named preset, built by the preset that holds this entry.
        /// </summary>
        [XmlIgnore]
        public IModule Module;

        public NoiseNameValues()
        {
        }

        public bool Contains(double Value)
        {
            return Value >= MinValue && Value <= MaxValue;
        }
    }
}
