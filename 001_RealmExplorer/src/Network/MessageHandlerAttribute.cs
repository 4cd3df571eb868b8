/*
 * Attribute for methods that pairs a one-byte message header with a text description, both fixed
 * by the constructor and read-only afterwards.
 */
using System;

namespace RealmExplorer.Network
{
  [AttributeUsage(AttributeTargets.Method)]
  public class MessageHandlerAttribute : Attribute
  {
    public byte MessageHeader { get; private set; }
    public string Description { get; private set; }

    public MessageHandlerAttribute(byte messageHeader, string description)
      : base()
    {
      MessageHeader = messageHeader;
      Description = description;
    }
  }
}
