/*
 * Converts objects to XML text and back with XmlSerializer. Both public methods get their
 * serializer from GetSerializer, which builds one the first time a type is seen and keeps it in a
 * dictionary shared under a lock, so threads reuse it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace RealmExplorer.Utilities
{
  /// <summary>
  /// Turns objects into XML text and back with the XmlSerializer; serializers are kept per type.
  /// </summary>
  public static class QuickSerializer
  {
    private static readonly Dictionary<Type, XmlSerializer> serializers = new Dictionary<Type, XmlSerializer>();

    public static string QuickSerializeXml<T>(T value)
    {
      using (StringWriter writer = new StringWriter())
      {
        GetSerializer(typeof(T)).Serialize(writer, value);
        return writer.ToString();
      }
    }

    public static T QuickDeserializeXml<T>(string xml)
    {
      using (StringReader reader = new StringReader(xml))
      {
        return (T)GetSerializer(typeof(T)).Deserialize(reader);
      }
    }

    private static XmlSerializer GetSerializer(Type type)
    {
      lock (serializers)
      {
        XmlSerializer serializer;
        // The key is typeof(T), not the runtime type of the value, so a value serialized through a
        // base type uses the base type's serializer.
        if (!serializers.TryGetValue(type, out serializer))
        {
          serializer = new XmlSerializer(type);
          serializers.Add(type, serializer);
        }
        return serializer;
      }
    }
  }
}
