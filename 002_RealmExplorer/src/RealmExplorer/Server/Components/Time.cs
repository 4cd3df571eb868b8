/*
 * Holds the world's game date, whether time is frozen, and how many real minutes one game day
 * lasts, and serializes them for every connected client. The Real* properties all derive from
 * DayLengthInMinutes and convert one unit of game time into real time. NetworkSerialize packs the
 * date field by field and sends it unreliable-sequenced on the timekeeping channel, so a packet
 * arriving after a newer one is discarded.
 */
using System;
using System.Xml.Serialization;
using Artemis;
using Lidgren.Network;
using RealmExplorer.Components;
using RealmExplorer.Network;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;

namespace RealmExplorer.Server.Components
{
    public class Time : Component, RealmExplorer.Components.ITime, INetworkComponent, IPersistableComponent
	{
		[XmlIgnore]
		public const float NetworkUpdateInterval = 120000f;

		public float DayLengthInMinutes { get; set; }

		public bool FreezeTime { get; set; }
		public DateTime Date { get; set; }

		/// <summary>
		/// With the default 60-minute day: 3600 real seconds per day, 2.5 real minutes (150 s) per
		/// game hour, 2.5 s per game minute, 2500 ms per game minute, about 41.7 ms per game second
		/// and about 0.042 ms per game millisecond.
		/// </summary>
		public float RealSecondsPerDay { get { return DayLengthInMinutes * 60; } }
		public float RealMinutesPerHour { get { return DayLengthInMinutes / 24; } }
		public float RealSecondsPerHour { get { return RealMinutesPerHour * 60; } }
		public float RealSecondsPerMinute { get { return RealSecondsPerHour / 60; } }
		public float RealMillisecondsPerHour { get { return RealSecondsPerHour * 1000; } }
		public float RealMillisecondsPerMinute { get { return RealSecondsPerMinute * 1000; } }
		public float RealMillisecondsPerSecond { get { return (RealSecondsPerMinute / 60) * 1000; } }
		public float RealMillisecondsPerMillisecond { get { return RealMillisecondsPerSecond / 1000; } }
		
		[XmlIgnore]
		public float TimeSinceNetworkSend { get; set; }

		//INetworkComponent
		public bool IsNetworkDirty { get; set; }

		public Time()
		{
			// One game day lasts one real hour unless a stored value replaces it.
			DayLengthInMinutes = 60.0f;
		}

		public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
		{
			OutgoingMessage retMessage = networkProcessor.CreateMessage(this, Entity.UniqueId);

			retMessage.Message.Write(FreezeTime);
			retMessage.Message.Write(DayLengthInMinutes);
			// Year is written as 16 bits; the other fields use WriteRangedInteger, which stores
			// only as many bits as each range needs, so a reader must use the same order and
			// bounds.
			retMessage.Message.Write((ushort)Date.Year);
			retMessage.Message.WriteRangedInteger(0, 12, Date.Month);
			retMessage.Message.WriteRangedInteger(0, 31, Date.Day);
			retMessage.Message.WriteRangedInteger(0, 24, Date.Hour);
			retMessage.Message.WriteRangedInteger(0, 60, Date.Minute);
			retMessage.Message.WriteRangedInteger(0, 60, Date.Second);

			return retMessage;
		}

		public void NetworkUpdate(NetIncomingMessage msg)
		{
		}

		public NetDeliveryMethod GetDeliveryMethod()
		{
			return NetDeliveryMethod.UnreliableSequenced;
		}

		public int GetSequenceChannel()
		{
			return (int)NetworkChannels.Timekeeping;
		}

		public RealmExplorer.Server.Network.Messaging.OutgoingMessage.RecipientTargets GetRecipientTargets()
		{
			// Time goes to every client, not only those near the entity.
			return RealmExplorer.Server.Network.Messaging.OutgoingMessage.RecipientTargets.EveryoneGlobal;
		}

		public RealmExplorer.Server.Network.Messaging.OutgoingMessage.ExclusionTargets GetExclusionTargets()
		{
			return RealmExplorer.Server.Network.Messaging.OutgoingMessage.ExclusionTargets.None;
		}

		public MessageHeaders GetMessageHeader()
		{
			return MessageHeaders.ComponentTime;
		}

		public override string ToString()
		{
			// Argument 0 is the year, so the output is month/day/year: month 3, day 7, year 12 at
			// 5:04:09 gives 03/07/0012, 05:04:09.
			return String.Format("{1:0#}/{2:0#}/{0:0000}, {3:0#}:{4:0#}:{5:0#}", Date.Year, Date.Month, Date.Day, Date.Hour,
								  Date.Minute, Date.Second);
		}
	}
}
