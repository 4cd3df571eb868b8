using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RealmExplorer.Server.Data
{
    /// <summary>
    /// Reads and writes the XML files of the data access layers. A file is written beside its
    /// target first and then moved over it, so a failed write leaves the previous file whole.
    /// </summary>
    internal static class DataStore
    {
        public static T Read<T>(XmlSerializer serializer, string file) where T : class
        {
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

            string temporaryFile = file + ".tmp";
            using (StreamWriter writer = new StreamWriter(temporaryFile, false, Encoding.UTF8))
            {
                serializer.Serialize(writer, value);
            }

            if (File.Exists(file))
            {
                File.Delete(file);
            }
            File.Move(temporaryFile, file);
        }
    }
}
