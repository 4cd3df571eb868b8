using System;
using TerrainEngine.PoolManager;

namespace LibNoise
{
    /// <summary>
    /// Base module class
    /// </summary>
    public abstract class IModule : Math
    {
        /// <summary>
        /// Static, so one pool is shared by every module type; it is fetched on the first
        /// construction.
        /// </summary>
        public static PoolInfo Pool;

        private string Name;
    	public int NameHashcode;

        /// <summary>
        /// Basic generic constructor, registers the module in its pool
        /// </summary>
        public IModule()
        {
            if (Pool == null)
                Pool = TerrainEngine.PoolManager.Pool.GetPool("IModule");
            // Every constructed module is counted, including each subclass instance.
            Pool.AddCreated();
        }

        /// <summary>
        /// Set the name of the module for debug purpose
        /// </summary>
        public virtual void SetName(string Name)
        {
            this.Name = Name;
        }

        /// <summary>
        /// Return the name of the module
        /// </summary>
        public virtual string GetName()
        {
            return Name;
        }

        /// <summary>
        /// Generic function, which the goal is to get the value according to the given parameter
        /// </summary>
        /// <param name="x">Position</param>
        /// <param name="y">Position</param>
        /// <param name="z">Position</param>
        public virtual double GetValue(double x, double y, double z, NoiseBuilder Modules)
        {
            // The base value is 0; subclasses override it to produce their noise.
            return 0;
        }

        /// <summary>
        /// Value at the given position, without recording biome names
        /// </summary>
        public double GetValue(double x, double y, double z)
        {
            return GetValue(x, y, z, null);
        }
    }
}
