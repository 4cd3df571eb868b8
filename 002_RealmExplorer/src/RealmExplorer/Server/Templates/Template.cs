using System.Linq;

namespace RealmExplorer.Server.Templates
{
    /// <summary>
    /// Templates are entities that can spawn additional entities and have fixed default properties
    /// 
    /// Entities = [ Components ]
    /// 
    /// </summary>
    public abstract class Template
    {
        private string _templateName;
        /// <summary>
        /// Read once from TemplateNameAttribute, including inherited ones, then cached. Without the
        /// attribute it returns null and looks again on each read.
        /// </summary>
        public string TemplateName
        {
            get
            {
                if (!string.IsNullOrEmpty(_templateName))
                {
                    return _templateName;
                }

                var nameAttr = GetType().GetCustomAttributes(typeof(TemplateNameAttribute), true).FirstOrDefault() as TemplateNameAttribute;

                if (nameAttr != null)
                {
                    _templateName = nameAttr.Name;
                }

                return _templateName;
            }
        }
    }
}
