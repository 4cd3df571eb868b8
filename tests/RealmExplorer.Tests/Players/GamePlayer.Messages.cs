using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Lidgren.Network;
using RealmExplorer.Network;
using RealmExplorer.Rpg.Characters;
using RealmExplorer.Utilities;

namespace RealmExplorer.Tests.ServerAPI
{
  /// <summary>
  /// The game client's side of the player jobs: requests written in the order the server's
  /// message handlers read them, replies read in the order the server writes them.
  /// </summary>
  internal sealed partial class GamePlayer
  {
    /// <summary>Each received message is read once; what was read is kept here.</summary>
    private readonly Dictionary<NetIncomingMessage, object> readBodies = new Dictionary<NetIncomingMessage, object>();

    /// <summary>The player's entity, as the Hello message names it.</summary>
    public ulong EntityId { get; private set; }

    /// <summary>The character customization definitions the Hello message brought.</summary>
    public List<CharacterCustomizationDefinition> Definitions { get; private set; }

    #region Requests

    public void Send(MessageHeaders header, Action<NetOutgoingMessage> write)
    {
      NetOutgoingMessage message = client.CreateMessage();
      message.Write((byte)header);
      write(message);
      client.SendMessage(message, NetDeliveryMethod.ReliableOrdered, SequenceChannels.Authentication);
    }

    /// <summary>
    /// Hello: entity id, the compressed definitions' length, pad bits, then the GZip-compressed
    /// XML list of character customization definitions.
    /// </summary>
    public void ReadLogin()
    {
      NetIncomingMessage hello = WaitFor(MessageHeaders.Hello);
      EntityId = hello.ReadUInt64();
      int length = hello.ReadInt32();
      hello.SkipPadBits();
      using (GZipStream zip = new GZipStream(new MemoryStream(hello.ReadBytes(length)), CompressionMode.Decompress))
      using (StreamReader text = new StreamReader(zip, Encoding.UTF8))
      {
        Definitions = QuickSerializer.QuickDeserializeXml<List<CharacterCustomizationDefinition>>(text.ReadToEnd());
      }
    }

    /// <summary>CharacterList reply: count, the account's maximum, then per character name, definition, gender and style keys.</summary>
    public ListedCharacters ListCharacters()
    {
      Send(MessageHeaders.CharacterList, m => { });
      return Receive(MessageHeaders.CharacterList, m =>
      {
        ListedCharacters listed = new ListedCharacters();
        byte count = m.ReadByte();
        listed.Max = m.ReadByte();
        for (int i = 0; i < count; i++)
        {
          listed.Names.Add(m.ReadString());
          listed.DefinitionIds.Add(m.ReadUInt16());
          m.ReadByte();
          byte keys = m.ReadByte();
          for (int k = 0; k < keys; k++)
          {
            m.ReadUInt16();
            if (m.ReadBoolean())
            {
              m.ReadBytes(3);
            }
          }
        }
        return listed;
      });
    }

    /// <summary>Name, definition, subtype, gender, three customization bytes, three unused colors; the reply is null or the refusal.</summary>
    public string CreateCharacter(string name, ushort definitionId)
    {
      Send(MessageHeaders.CreateCharacter, m =>
      {
        m.Write(name);
        m.Write(definitionId);
        m.Write((ushort)0);
        m.Write((byte)Gender.Female);
        m.Write((byte)0);
        m.Write((byte)0);
        m.Write((byte)0);
        m.Write(false);
        m.Write(false);
        m.Write(false);
      });
      return Receive(MessageHeaders.CreateCharacter, ReadResult).Value;
    }

    public string SelectCharacter(byte index)
    {
      Send(MessageHeaders.SelectCharacter, m => m.Write(index));
      return Receive(MessageHeaders.SelectCharacter, ReadResult).Value;
    }

    public void DeleteCharacter(byte index)
    {
      Send(MessageHeaders.DeleteCharacter, m => m.Write(index));
    }

    public void Ready()
    {
      Send(MessageHeaders.Ready, m => { });
    }

    /// <summary>Transform: position and Y rotation.</summary>
    public void MoveTo(float x, float y, float z, float rotation)
    {
      Send(MessageHeaders.ComponentTransform, m =>
      {
        m.Write(x);
        m.Write(y);
        m.Write(z);
        m.Write(rotation);
      });
    }

    /// <summary>Movement: eight input flags, the rotation, seven state flags.</summary>
    public void Walk(bool forward, float rotation)
    {
      Send(MessageHeaders.ComponentMovement, m =>
      {
        m.Write(forward);
        for (int i = 0; i < 7; i++)
        {
          m.Write(false);
        }
        m.Write(rotation);
        for (int i = 0; i < 7; i++)
        {
          m.Write(false);
        }
      });
    }

    public void Say(string text)
    {
      Send(MessageHeaders.Chat, m => m.Write(text));
    }

    /// <summary>Inventory: action, source and target slot, and a quantity for the split actions only.</summary>
    public void InventoryAction(byte action, byte source, byte target, float quantity = 0)
    {
      Send(MessageHeaders.ComponentInventory, m =>
      {
        m.Write(action);
        m.Write(source);
        m.Write(target);
        if (quantity != 0)
        {
          m.Write(quantity);
        }
      });
    }

    public void SelectActionBarSlot(byte slot)
    {
      Send(MessageHeaders.ComponentActionBarSelection, m => m.Write(slot));
    }

    /// <summary>Craft: action CraftItem, the product's template id, quantity and recipe index.</summary>
    public void Craft(ushort templateId, ushort quantity, byte recipeIndex)
    {
      Send(MessageHeaders.ComponentCraft, m =>
      {
        m.Write((byte)1);
        m.Write(templateId);
        m.Write(quantity);
        m.Write(recipeIndex);
      });
    }

    /// <summary>TerrainInventory: action, terrain type, volume.</summary>
    public void TerrainInventoryAction(byte action, byte terrainType, float volume)
    {
      Send(MessageHeaders.ComponentTerrainInventory, m =>
      {
        m.Write(action);
        m.Write(terrainType);
        m.Write(volume);
      });
    }

    public void Interact(ulong target)
    {
      Send(MessageHeaders.Interact, m => m.Write(target));
    }

    /// <summary>Container: the container's entity, action, source and target slot, quantity.</summary>
    public void ContainerAction(ulong container, byte action, byte source, byte target, float quantity)
    {
      Send(MessageHeaders.Container, m =>
      {
        m.Write(container);
        m.Write(action);
        m.Write(source);
        m.Write(target);
        m.Write(quantity);
      });
    }

    public void Rotate(ulong target, float rotation)
    {
      Send(MessageHeaders.Rotate, m =>
      {
        m.Write(target);
        m.Write(rotation);
      });
    }

    /// <summary>Terrain_Create SEND_VOXELS: per voxel block id, x, y, z, type, volume, modification type (14 bytes).</summary>
    public void ModifyVoxel(ushort blockId, ushort x, ushort y, ushort z, byte type, float volume, byte modification)
    {
      Send(MessageHeaders.Terrain_Create, m =>
      {
        m.Write((byte)0);
        m.Write(blockId);
        m.Write(x);
        m.Write(y);
        m.Write(z);
        m.Write(type);
        m.Write(volume);
        m.Write(modification);
      });
    }

    #endregion

    #region Replies

    /// <summary>
    /// The first message with that header whose reading matches, waiting up to 15 s; it and the
    /// earlier messages with that header (older states) are used up.
    /// </summary>
    public T Receive<T>(MessageHeaders header, Func<NetIncomingMessage, T> read, Func<T, bool> match = null)
    {
      object[] found = AdminLink.Until(() =>
      {
        Pump();
        List<KeyValuePair<byte, NetIncomingMessage>> earlier = new List<KeyValuePair<byte, NetIncomingMessage>>();
        foreach (KeyValuePair<byte, NetIncomingMessage> m in messages.ToList())
        {
          if (m.Key != (byte)header)
          {
            earlier.Add(m);
            continue;
          }
          object body;
          if (!readBodies.TryGetValue(m.Value, out body))
          {
            body = read(m.Value);
            readBodies.Add(m.Value, body);
          }
          if (match == null || match((T)body))
          {
            messages.RemoveRange(0, messages.IndexOf(m) + 1);
            messages.InsertRange(0, earlier);
            return new[] { body };
          }
        }
        return null;
      }, "player message " + header);
      return (T)found[0];
    }

    /// <summary>
    /// A component message for that entity (its id and delete flag come first) read by the
    /// component's layout.
    /// </summary>
    public T Component<T>(MessageHeaders header, ulong entityId, Func<NetIncomingMessage, T> read, Func<T, bool> match = null)
    {
      return (T)Update(header, m => read(m), u => u.Id == entityId && (match == null || match((T)u.Body))).Body;
    }

    /// <summary>The entity of an Item message (template name first) for that template.</summary>
    public ulong ItemEntity(string templateName)
    {
      return Update(MessageHeaders.ComponentItem, m => m.ReadString(), u => (string)u.Body == templateName).Id;
    }

    /// <summary>
    /// Inventory: slot count, then per slot its type and quantity, and for an item its template
    /// id; the first slot of each template also carries max quantity, icon, slot type, name and
    /// droppable flag. A count of 0 followed by slots stands for 256 (a character's slots).
    /// </summary>
    public List<ItemSlot> InventoryOf(ulong entityId, Func<List<ItemSlot>, bool> match)
    {
      return Component(MessageHeaders.ComponentInventory, entityId, m =>
      {
        Dictionary<ushort, string> names = new Dictionary<ushort, string>();
        List<ItemSlot> slots = new List<ItemSlot>();
        int count = m.ReadByte();
        if (count == 0 && m.LengthBytes > m.PositionInBytes)
        {
          count = 256;
        }
        for (int i = 0; i < count; i++)
        {
          ItemSlot slot = new ItemSlot { Type = m.ReadByte(), Quantity = m.ReadFloat() };
          if (slot.Quantity != 0)
          {
            slot.TemplateId = m.ReadUInt16();
            if (!names.ContainsKey(slot.TemplateId))
            {
              m.ReadFloat();
              m.ReadUInt16();
              m.ReadByte();
              names.Add(slot.TemplateId, m.ReadString());
              m.ReadBoolean();
            }
            slot.Name = names[slot.TemplateId];
          }
          slots.Add(slot);
        }
        return slots;
      }, match);
    }

    /// <summary>Chat: speaker id, character name, channel, text, sound.</summary>
    public ChatLine Hear(Func<ChatLine, bool> match)
    {
      return Receive(MessageHeaders.Chat, m => new ChatLine
      {
        SpeakerId = m.ReadUInt64(),
        Name = m.ReadString(),
        Channel = (ChatChannels)m.ReadByte(),
        Text = m.ReadString()
      }, match);
    }

    /// <summary>Transform: position and Y rotation.</summary>
    public float[] TransformOf(ulong entityId, Func<float[], bool> match = null)
    {
      return Component(MessageHeaders.ComponentTransform, entityId, m => new[] { m.ReadFloat(), m.ReadFloat(), m.ReadFloat(), m.ReadFloat() }, match);
    }

    /// <summary>
    /// The terrain stream (GenericMessage), kind first: 2 a block (x, y, z, UID, then its
    /// voxels), 4 voxel edits (count, then per edit UID, processor, x, y, z, type, volume,
    /// modification, object); read as kind, then for a block x, y, z, UID and for the first
    /// edit UID, x, y, z, type and the volume in thousandths.
    /// </summary>
    public int[] Terrain(Func<int[], bool> match)
    {
      return Receive(MessageHeaders.GenericMessage, m =>
      {
        byte kind = m.ReadByte();
        if (kind == 2)
        {
          return new[] { kind, m.ReadInt32(), m.ReadInt32(), m.ReadInt32(), m.ReadUInt16() };
        }
        if (kind == 4 && m.ReadUInt16() > 0)
        {
          int uid = m.ReadUInt16();
          m.ReadByte();
          return new[] { kind, uid, m.ReadUInt16(), m.ReadUInt16(), m.ReadUInt16(), m.ReadByte(), (int)Math.Round(m.ReadFloat() * 1000) };
        }
        return new int[] { kind };
      }, match);
    }

    private EntityUpdate Update(MessageHeaders header, Func<NetIncomingMessage, object> read, Func<EntityUpdate, bool> match)
    {
      return Receive(header, m =>
      {
        EntityUpdate u = new EntityUpdate { Id = m.ReadUInt64(), Deleted = m.ReadBoolean() };
        try
        {
          u.Body = u.Deleted ? null : read(m);
        }
        catch (NetException)
        {
          // A component's removal carries no body.
          u.Deleted = true;
        }
        return u;
      }, u => !u.Deleted && match(u));
    }

    private void Pump()
    {
      for (NetIncomingMessage m = client.ReadMessage(); m != null; m = client.ReadMessage())
      {
        if (m.MessageType == NetIncomingMessageType.Data)
        {
          messages.Add(new KeyValuePair<byte, NetIncomingMessage>(m.ReadByte(), m));
        }
      }
    }

    /// <summary>A success flag, then the reason only on failure: null for success.</summary>
    private static Reply ReadResult(NetIncomingMessage m)
    {
      return new Reply { Value = m.ReadBoolean() ? null : m.ReadString() };
    }

    #endregion
  }

  internal sealed class ItemSlot
  {
    public byte Type;
    public float Quantity;
    public ushort TemplateId;
    public string Name;
  }

  internal sealed class ChatLine
  {
    public ulong SpeakerId;
    public string Name;
    public ChatChannels Channel;
    public string Text;
  }

  internal sealed class EntityUpdate
  {
    public ulong Id;
    public bool Deleted;
    public object Body;
  }

  internal sealed class Reply
  {
    public string Value;
  }

  internal sealed class ListedCharacters
  {
    public byte Max;
    public readonly List<string> Names = new List<string>();
    public readonly List<ushort> DefinitionIds = new List<ushort>();
  }
}
