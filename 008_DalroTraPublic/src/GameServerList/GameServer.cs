/*
 * Describes one listed game server: its identity, owning game Guid, name and version, network
 * endpoint, player counts, and flags for privacy, custom definitions and official status alongside
 * a token.
 */
using System;
using System.Runtime.Serialization;

namespace DalroTra.Public.GameServerList
{
    [DataContract(Namespace = "http://dalrotra.example/")]
    public class GameServer
    {
        [DataMember]
        public Guid GameServerId { get; set; }

        [DataMember]
        public Guid GameId { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String Version { get; set; }

        [DataMember]
        public String Address { get; set; }

        /// <summary>
        /// Plain Int32 with no range check here, so the class accepts values outside the 0 to 65535
        /// port range.
        /// </summary>
        [DataMember]
        public Int32 Port { get; set; }

        [DataMember]
        public Int32 PlayerCount { get; set; }

        [DataMember]
        public Int32 MaxPlayers { get; set; }

        [DataMember]
        public Boolean Private { get; set; }

        [DataMember]
        public Boolean CustomDefinitions { get; set; }

        [DataMember]
        public String OfficialToken { get; set; }

        [DataMember]
        public Boolean Official { get; set; }
    }
}
