namespace RealmExplorer.Server.Templates
{
    /// <summary>
    /// Base class for item templates that act on the terrain
    /// </summary>
    public abstract class TerrainItemTemplate : ItemTemplate
    {
        /// <summary>
        /// Gets the terrain type used by this item
        /// </summary>
        /// <returns></returns>
        public virtual byte GetTerrainType()
        {
            // Terrain type 0 and range 0 are the defaults for templates that do not override them.
            return 0;
        }

        /// <summary>
        /// Gets the range of this item
        /// </summary>
        /// <returns></returns>
        public virtual float GetRange()
        {
            return 0f;
        }
    }
}
