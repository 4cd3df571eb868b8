/*
 * Loads and saves objects as UTF-8 XML files through a caller-supplied XmlSerializer, treating an
 * absent file as no data.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RealmExplorer.Server.Data
{
    /// <summary>
    /// Reads and writes the XML files of the data access layers.
    /// </summary>
    internal static class DataStore
    {
        public static T Read<T>(XmlSerializer serializer, string file) where T : class
        {
            // A missing file gives null, so callers must check for it; a malformed file still
            // makes Deserialize throw.
            if (!File.Exists(file))
            {
                return null;
            }

            using (StreamReader reader = new StreamReader(file, Encoding.UTF8))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        public static void Write(XmlSerializer serializer, string file, object value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));

            // Creates missing parent folders first; false overwrites any existing file rather than
            // appending.
            using (StreamWriter writer = new StreamWriter(file, false, Encoding.UTF8))
            {
                serializer.Serialize(writer, value);
            }
        }
    }
}
