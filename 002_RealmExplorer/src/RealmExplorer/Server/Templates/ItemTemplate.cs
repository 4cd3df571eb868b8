namespace RealmExplorer.Server.Templates
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Artemis;
    using Components.Interactions;
    using Rpg.Common;
    using Rpg.Items.Crafting;
    using Server.Components;
    using Server.Components.Items;
    using Utilities;

    /// <summary>
    /// Base class for all item templates
    /// </summary>
    public abstract class ItemTemplate : Template, IEntityTemplate
    {
        #region Constructor(s)

        /// <summary>
        /// Basic Constructor
        /// </summary>
        protected ItemTemplate()
        {
            // Ids come from one static counter shared by every item template, so the first
            // template gets 1 and each new instance takes the next; after 65535 the ushort wraps
            // to 0.
            ushort lastId = LastTemplateId;
            ushort nextId = (ushort)(lastId + 1);

            // The counter is not locked, so templates built on two threads at once can receive the
            // same id.
            LastTemplateId = nextId;

            TemplateId = nextId;
        }

        #endregion

        #region Override(s)

        #region Abstract

        /// <summary>
        /// Creates a new instance of this item template
        /// </summary>
        /// <param name="entityLayer"></param>
        /// <param name="customization">Represents the template customizations</param>
        /// <returns>Returns an item instance</returns>
        public abstract Entity Create(IEntityLayer entityLayer, object customization);
        /// <summary>
        /// Gets the name of this item template
        /// </summary>
        /// <returns>Returns the name of this item</returns>
        public abstract string GetName();
        /// <summary>
        /// Gets the item appearance Id
        /// </summary>
        /// <returns></returns>
        public abstract ushort GetAppearanceId();

        #endregion

        #endregion

        #region Method(s)

        /// <summary>
        /// Creates a new instance of this item
        /// </summary>
        /// <param name="entityLayer">The entity layer to add components to</param>
        /// <returns>Returns a filled in entity item</returns>
        protected virtual Entity CreateItem(IEntityLayer entityLayer)
        {
            // TemplateName comes from the template attribute; without it no entity is created and
            // callers receive null.
            if (string.IsNullOrEmpty(this.TemplateName))
            {
                Logger.LogError(string.Format("Item Template '{0}' does not implement [ItemTemplate(...)] attribute!", this.GetType().FullName));
                return null;
            }

            var item = entityLayer.CreateEntity();

            entityLayer.AddComponent(item, new Identity());
            entityLayer.AddComponent(item, new Item
                {
                    TemplateName = this.TemplateName,
                    Name = this.GetName(),
                    IconId = this.GetIconId(),
                    AppearanceId = this.GetAppearanceId(),
                    Quantity = System.Math.Max(1, this.GetQuantity()), 
                    MaxQuantity = System.Math.Max(System.Math.Max(1, this.GetMaxQuantity()), this.GetQuantity()),
                    SlotType = this.GetSlotType(),
                    AnimationSet = this.GetAnimationSet(),
                    StyleKeys = this.GetStyleKeys(),
                    CanAcquire = this.GetCanAcquire(),
                    CanDrop = this.GetCanDrop()
                });

            // Rotatable is only attached when the template opts in.
            if (this.GetCanRotate())
            {
                entityLayer.AddComponent(item, new Rotatable());
            }

            var interactions = entityLayer.AddComponent(item, new Interaction());
            // Marking the new Interaction dirty flags it for a later update pass.
            interactions.SetDirty();

            return item;
        }
        /// <summary>
        /// Gets the item icon Id
        /// </summary>
        /// <returns></returns>
        public virtual ushort GetIconId()
        {
            return 0;
        }
        /// <summary>
        /// Gets the initial quantity of this item
        /// </summary>
        /// <returns></returns>
        public virtual float GetQuantity()
        {
            return 1;
        }
        /// <summary>
        /// Gets the max quantity of this item
        /// </summary>
        /// <returns></returns>
        public virtual float GetMaxQuantity()
        {
            return 1;
        }
        /// <summary>
        /// Gets the slot type of this item in an equipment container
        /// </summary>
        /// <returns></returns>
        public virtual byte GetSlotType()
        {
            return 1;
        }
        /// <summary>
        /// Gets the animation set used when holding this item
        /// </summary>
        /// <returns></returns>
        public virtual byte GetAnimationSet()
        {
            return 1;
        }
        /// <summary>
        /// Gets this item's style keys
        /// </summary>
        /// <returns></returns>
        public virtual List<StyleKey> GetStyleKeys()
        {
            return new List<StyleKey>();
        }
        /// <summary>
        /// Gets whether or not this item can be dropped
        /// </summary>
        /// <returns></returns>
        public virtual bool GetCanDrop()
        {
            return true;
        }
        /// <summary>
        /// Gets whether or not this item can be acquired by entities
        /// </summary>
        /// <returns></returns>
        public virtual bool GetCanAcquire()
        {
            return true;
        }
        /// <summary>
        /// Gets whether this item is interactable
        /// </summary>
        /// <returns></returns>
        public virtual bool GetCanInteract()
        {
            return false;
        }
        /// <summary>
        /// Gets the set of craft recipes for this item
        /// </summary>
        /// <returns></returns>
        public virtual List<CraftRecipe> GetCraftRecipes()
        {
            return new List<CraftRecipe>();
        }

        #endregion

        #region Property(ies)

        /// <summary>
        /// Gets whether this item is a craftable item
        /// </summary>
        public bool Craftable
        {
            get
            {
                var recipes = this.GetCraftRecipes();
                // A null recipe list counts as not craftable, the same as an empty one.
                return recipes != null && recipes.Count > 0;
            }
        }

        /// <summary>
        /// Gets the item description
        /// </summary>
        /// <returns></returns>
        public virtual string GetDescription()
        {
            return "A common item.";
        }

        /// <summary>
        /// Gets whether this item can be rotated
        /// </summary>
        /// <returns></returns>
        public virtual bool GetCanRotate()
        {
            return false;
        }

        /// <summary>
        /// Contains the last item template id
        /// </summary>
        [XmlIgnore]
        private static ushort LastTemplateId { get; set; }
        /// <summary>
        /// Gets or sets the item template id
        /// </summary>
        [XmlIgnore]
        public ushort TemplateId { get; private set; }

        #endregion
    }
}
