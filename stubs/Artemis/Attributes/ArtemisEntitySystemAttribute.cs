// Stand-in for the Artemis entity-component-system library, written for this project: the
// attribute that marks the systems an EntityWorld builds by itself.

using System;

namespace Artemis.Attributes
{
    /// <summary>
    /// Marks an <see cref="Artemis.System.EntitySystem"/> class that an <see cref="Artemis.EntityWorld"/>
    /// built with processAttributes creates by itself (with its parameterless constructor).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ArtemisEntitySystemAttribute : Attribute
    {
        /// <summary>
        /// The layer given to systems that do not set one.
        /// </summary>
        public const int DefaultLayer = 1000000;

        /// <summary>
        /// Creates the attribute with the default layer.
        /// </summary>
        public ArtemisEntitySystemAttribute()
        {
            this.Layer = DefaultLayer;
        }

        /// <summary>
        /// Gets or sets the layer: each update runs the systems from the lowest layer to the highest.
        /// </summary>
        public int Layer { get; set; }
    }
}
