namespace RealmExplorer.Server.Templates
{
    using System;

    /// <summary>
    /// Names the class it is placed on as an item template
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ItemTemplateAttribute : TemplateNameAttribute
    {
        /// <summary>
        /// Basic Constructor
        /// </summary>
        /// <param name="name">The item template name</param>
        public ItemTemplateAttribute(string name)
            : base(name)
        {
        }
    }
}
