/*
 * Class-only attribute giving a character template the name that Template.TemplateName resolves.
 */
using System;

namespace RealmExplorer.Server.Templates
{
    [AttributeUsage(System.AttributeTargets.Class)]
    public class CharacterTemplateAttribute : TemplateNameAttribute
    {
        public CharacterTemplateAttribute(string name) : base(name)
        {
        }
    }
}
