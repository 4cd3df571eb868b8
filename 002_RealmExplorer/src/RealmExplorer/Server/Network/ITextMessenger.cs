/*
 * Each kind of text (system, info, talk, shout, whisper, global, tell, self action, action) comes
 * for a Player and for an Entity, and most also with a sound name. Tell names both the sender and
 * the target, action messages carry a colour byte, and SendActionHit reports whether an actor hit
 * a target.
 */
using Artemis;
using RealmExplorer.Server.Components;

namespace RealmExplorer.Server.Network
{
    /// <summary>
    /// Chat and action texts for systems, chat commands and game events. A speaker entity's
    /// position decides who hears talk, shout, whisper and self actions; colours are
    /// ActionTextColor bytes.
    /// </summary>
    public interface ITextMessenger
    {
        void SendSystemMessage(Player player, string message);
        void SendSystemMessage(Player player, string message, string sound);
        void SendSystemMessage(Entity speaker, string message);
        void SendSystemMessage(Entity speaker, string message, string sound);

        void SendInfoMessage(Player player, string message);
        void SendInfoMessage(Player player, string message, string sound);
        void SendInfoMessage(Entity speaker, string message);
        void SendInfoMessage(Entity speaker, string message, string sound);

        /// <summary>
        /// Unlike system and info, talk, shout, whisper, global and self action have no Player
        /// overload with a sound.
        /// </summary>
        void SendTalkMessage(Player player, string message);
        void SendTalkMessage(Entity speaker, string message);
        void SendTalkMessage(Entity speaker, string message, string sound);

        void SendShoutMessage(Player player, string message);
        void SendShoutMessage(Entity speaker, string message);
        void SendShoutMessage(Entity speaker, string message, string sound);

        void SendWhisperMessage(Player player, string message);
        void SendWhisperMessage(Entity speaker, string message);
        void SendWhisperMessage(Entity speaker, string message, string sound);

        void SendGlobalMessage(Player player, string message);
        void SendGlobalMessage(Entity speaker, string message);
        void SendGlobalMessage(Entity speaker, string message, string sound);

        /// <summary>
        /// Only the Entity to Entity tell takes a sound.
        /// </summary>
        void SendTellMessage(Player player, Player target, string message);
        void SendTellMessage(Player player, Entity target, string message);
        void SendTellMessage(Entity player, Player target, string message);
        void SendTellMessage(Entity speaker, Entity target, string message, string sound);

        void SendSelfActionMessage(Player player, string message);
        void SendSelfActionMessage(Entity player, string message);
        void SendSelfActionMessage(Entity speaker, string message, string sound);

        /// <summary>
        /// color is an ActionTextColor value held as a byte. The Entity overloads take a target
        /// rather than a speaker.
        /// </summary>
        void SendActionMessage(Player player, string message, byte color);
        void SendActionMessage(Player player, string message, byte color, string sound);
        void SendActionMessage(Entity target, string message, byte color);
        void SendActionMessage(Entity target, string message, byte color, string sound);

        void SendActionHit(Entity actor, Entity target, bool hit);
        void SendActionHit(Entity actor, Entity target, bool hit, string sound);
    }
}
