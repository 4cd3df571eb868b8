using System;

namespace RealmExplorer.Server.Templates
{
    /// <summary>
    /// Names a template for Template.TemplateName.
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Class)]
    public class TemplateNameAttribute : Attribute
    {
        public string Name;

        public TemplateNameAttribute(string name)
        {
            Name = name;
        }
    }
}
