using System;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Reads and writes the world files with XmlSerializer.
/// </summary>
public static class XmlMgr
{
    public static T GetXMLFile<T>(string Path)
    {
        return (T)GetXMLFile(Path, typeof(T));
    }

    /// <summary>
    /// Reads a file whose root element is the given type.
    /// </summary>
    public static object GetXMLFile(string Path, Type Type)
    {
        using (FileStream Stream = File.OpenRead(Path))
        {
            return new XmlSerializer(Type).Deserialize(Stream);
        }
    }

    /// <summary>
    /// Writes the object as its runtime type, so a generator passed as its base class keeps its own
    /// root element and fields. The folder is created when missing.
    /// </summary>
    public static void SaveXMLFile(string Path, object Obj)
    {
        string Folder = System.IO.Path.GetDirectoryName(Path);
        if (!string.IsNullOrEmpty(Folder))
            Directory.CreateDirectory(Folder);
        using (FileStream Stream = File.Create(Path))
        {
            new XmlSerializer(Obj.GetType()).Serialize(Stream, Obj);
        }
    }
}
