/*
 * Holds the server's weather state: the start and target states being blended, the times of that
 * transition, season bookkeeping and a table of seasonal weather systems. The constructor runs
 * Initialize, which sets defaults, a temperate 365-day region and the Patterns table. A guard flag
 * lets Initialize run at most once per instance. Reset derives per-state timings from
 * CurrentWeather. NetworkSerialize sends the start and target states with their start and
 * transition-end times to every client. WeatherSystem, WeatherRegion and WeatherPattern are plain
 * data holders, and WeatherRegion maps a day of the year to a season.
 */
using System;
using System.Collections.Generic;
using RealmExplorer.Components;
using RealmExplorer.Network;
using RealmExplorer.Rpg.Weather;
using Artemis;
using RealmExplorer.Server.Network;
using RealmExplorer.Server.Network.Messaging;
using Lidgren.Network;

namespace RealmExplorer.Server.Components
{
	public class Weather : Component, IWeather, INetworkComponent, IPersistableComponent
	{
		public WeatherState SourceType { get; set; }
		public WeatherState TargetType { get; set; }
		public WeatherSeason Season { get; set; }
		public WeatherRegion Region { get; set; }
		public WeatherSeason LastSeason { get; set; }
		public float TransitionTime { get; set; }
		public float ProbabilityModifier { get; set; }
		/// <summary>
		/// Ordered list of states that Reset steps through; Reset needs at least one entry.
		/// </summary>
		public List<WeatherState> CurrentWeather { get; set; }
		public bool CurrentWeatherSystemInitialized { get; set; }
		// Built by Initialize, not stored.
		[System.Xml.Serialization.XmlIgnore]
		public List<WeatherPattern> Patterns { get; set; }
		/// <summary>
		/// HoursPerState and the three minute counts below are filled by Reset from the length of
		/// CurrentWeather.
		/// </summary>
		public float HoursPerState { get; set; }
		public int MinutesPerState { get; set; }
		public int TransitionDuration { get; set; }
		public int StaticStateDuration { get; set; }
		public WeatherState StartState { get; set; }
		/// <summary>
		/// Index of the next CurrentWeather entry to become the target; Reset leaves it at 1.
		/// </summary>
		public int StateIndex { get; set; }
		public WeatherState TargetState { get; set; }
		/// <summary>
		/// StartTime and TransitionEndTime are the two times NetworkSerialize sends; Initialize
		/// sets both to DateTime.MinValue.
		/// </summary>
		public DateTime StartTime { get; set; }
		public DateTime TransitionEndTime { get; set; }
		public DateTime EndTime { get; set; }
		public bool TransitionComplete { get; set; }
		public TimeSpan SystemDelay { get; set; }
		/// <summary>
		/// Guards Initialize. It is still false when the constructor calls Initialize, so every new
		/// instance builds its defaults and Patterns.
		/// </summary>
		public bool Initialized { get; set; }


		public Weather()
		{
			// Created here because Initialize leaves CurrentWeather alone.
			this.CurrentWeather = new List<WeatherState>();
			// The temperate region that Initialize builds replaces this one.
			this.Region = new WeatherRegion();

			Initialize();
		}

		/// <summary>
		/// Restarts the cycle through CurrentWeather from FewClouds; StartTime, TransitionEndTime
		/// and EndTime are not touched.
		/// </summary>
		public void Reset()
		{
			StateIndex = 0;
			StartState = WeatherState.FewClouds;
			// Takes entry 0 as the target and advances StateIndex to 1 in the same step; an empty
			// CurrentWeather makes this index throw ArgumentOutOfRangeException.
			TargetState = CurrentWeather[StateIndex++];

			// The 24 game hours are split evenly over the states: with 8 states that is 3 hours or
			// 180 minutes each, a 120-minute transition and a 60-minute static hold.
			HoursPerState = 24.0f / CurrentWeather.Count;
			MinutesPerState = (int)(HoursPerState * 60);
			// Integer division can lose minutes: 7 states give 205 minutes per state, split into
			// 136 + 68 = 204.
			TransitionDuration = (MinutesPerState / 3) * 2;
			StaticStateDuration = MinutesPerState / 3;
			TransitionComplete = false;
		}


		public void Initialize()
		{
			// Once Initialized is true, later calls change nothing, including values loaded after
			// construction.
			if (this.Initialized)
				return;

			// Default Values
			this.StartState = WeatherState.FewClouds;
			// Start and target are both FewClouds, so until they are set otherwise a serialized
			// transition runs from FewClouds to FewClouds.
			this.TargetState = WeatherState.FewClouds;
			this.StartTime = DateTime.MinValue;
			this.TransitionEndTime = DateTime.MinValue;
			// WeatherSeason.Invalid is never returned by GetSeason, so any computed season differs
			// from this starting LastSeason.
			this.LastSeason = WeatherSeason.Invalid;
			this.ProbabilityModifier = 0;

			// With LengthOfYear 365, seasons last 91.25 days and begin at day 81.25 (spring),
			// 172.5 (summer), 263.75 (fall) and 355 (winter).
			this.Region = new WeatherRegion()
			{
				Type = RegionType.Temperate,
				LengthOfYear = 365.0f
			};

			// Patterns holds one pattern for the temperate region. Each WeatherSystem gives the
			// seasons it is restricted to, a probability and the ordered states it runs through.
			// Every system, ClearWeather included, ends on ScatteredClouds followed by FewClouds.
			this.Patterns = new List<WeatherPattern>()
			{
				#region Temerate Systems
				new WeatherPattern()
				{
					// The pattern holds the same WeatherRegion instance as this component. Edits
					// to Region's fields show here, but assigning a new Region later does not.
					Region = this.Region,
					Systems = new List<WeatherSystem>() 
					{
						#region Hurricane
						new WeatherSystem()
						{
							// Probabilities are written as 1/N fractions, for example 1/150, about
							// 0.0067, here; summed over the systems they stay well below 1.
							Name = "Hurricane",
							Probability = 1.0f/150.0f,
							RestrictedToSeason = new WeatherSeason[] { WeatherSeason.Fall },
							WeatherPatterns = new List<WeatherState>()
							{
								WeatherState.ScatteredClouds,
								WeatherState.LightRain,
								WeatherState.Glamour,
								WeatherState.Stormy,
								WeatherState.Storm,
								WeatherState.Storm,
								WeatherState.Storm,
								WeatherState.Storm,
								WeatherState.Stormy,
								WeatherState.Glamour,
								WeatherState.LightRain,
								WeatherState.HeavyFog,
								WeatherState.Fog,
								WeatherState.Misty,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds
							}
						},
						#endregion
						#region Major Storm
						new WeatherSystem()
						{
							Name = "MajorStorm",
							Probability = 1.0f/90.0f,
							RestrictedToSeason = new WeatherSeason[] { WeatherSeason.Fall },
							WeatherPatterns = new List<WeatherState>()
							{
								WeatherState.ScatteredClouds,
								WeatherState.LightRain,
								WeatherState.Glamour,
								WeatherState.Stormy,
								WeatherState.Storm,
								WeatherState.Storm,
								WeatherState.Stormy,
								WeatherState.Glamour,
								WeatherState.LightRain,
								WeatherState.HeavyFog,
								WeatherState.Fog,
								WeatherState.Misty,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds
							}
						},
						#endregion
						#region Storm
						new WeatherSystem()
						{
							Name = "Storm",
							Probability = 1.0f/80.0f,
							RestrictedToSeason = new WeatherSeason[] { WeatherSeason.Fall, WeatherSeason.Spring },
							WeatherPatterns = new List<WeatherState>()
							{
								WeatherState.ScatteredClouds,
								WeatherState.LightRain,
								WeatherState.Glamour,
								WeatherState.Stormy,
								WeatherState.Storm,
								WeatherState.Stormy,
								WeatherState.Glamour,
								WeatherState.LightRain,
								WeatherState.Fog,
								WeatherState.Misty,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds
							}
						},
						#endregion
						#region RainStorm
						new WeatherSystem()
						{
							Name = "RainStorm",
							Probability = 1.0f/70.0f,
							RestrictedToSeason = new WeatherSeason[] { WeatherSeason.Fall, WeatherSeason.Spring },
							WeatherPatterns = new List<WeatherState>()
							{
								WeatherState.ScatteredClouds,
								WeatherState.LightRain,
								WeatherState.Glamour,
								WeatherState.LightRain,
								WeatherState.Misty,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds
							}
						},
						#endregion
						#region LightRainStorm
						new WeatherSystem()
						{
							Name = "LightRainStorm",
							Probability = 1.0f/60.0f,
							RestrictedToSeason = new WeatherSeason[] { WeatherSeason.Fall, WeatherSeason.Spring },
							WeatherPatterns = new List<WeatherState>()
							{
								WeatherState.ScatteredClouds,
								WeatherState.LightRain,
								WeatherState.LightRain,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds
							}
						},
						#endregion
						#region ShortLightRainStorm
						new WeatherSystem()
						{
							Name = "ShortLightRainStorm",
							Probability = 1.0f/50.0f,
							RestrictedToSeason = new WeatherSeason[] { WeatherSeason.Fall, WeatherSeason.Spring, WeatherSeason.Summer },
							WeatherPatterns = new List<WeatherState>() 
							{	
								WeatherState.ScatteredClouds,
								WeatherState.LightRain,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds
							}
						},
						#endregion
						#region LongSnowStorm
						new WeatherSystem()
						{
							Name = "LongSnowStorm",
							Probability = 1.0f/70.0f,
							RestrictedToSeason = new WeatherSeason[] { WeatherSeason.Winter },
							WeatherPatterns = new List<WeatherState>()
							{
								WeatherState.ScatteredClouds,
								WeatherState.LightSnow,
								WeatherState.Snowy,
								WeatherState.HeavySnow,
								WeatherState.HeavySnow,
								WeatherState.Snowy,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds
							}
						},
						#endregion
						#region MediumSnowStorm
						new WeatherSystem()
						{
							Name = "MediumSnowStorm",
							Probability = 1.0f/60.0f,
							RestrictedToSeason = new WeatherSeason[] { WeatherSeason.Winter },
							WeatherPatterns = new List<WeatherState>()
							{
								WeatherState.ScatteredClouds,
								WeatherState.LightSnow,
								WeatherState.Snowy,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds
							}
						},
						#endregion
						#region SnowStorm
						new WeatherSystem()
						{
							Name = "SnowStorm",
							Probability = 1.0f/50.0f,
							RestrictedToSeason = new WeatherSeason[] { WeatherSeason.Winter },
							WeatherPatterns = new List<WeatherState>()
							{
								WeatherState.ScatteredClouds,
								WeatherState.LightSnow,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds
							}
						},
						#endregion
						#region Partly Cloudy
						new WeatherSystem()
						{
							Name = "PartlyCloudy",
							Probability = 1.0f/20.0f,
							RestrictedToSeason = new WeatherSeason[] { 
								WeatherSeason.Summer, 
								WeatherSeason.Fall, 
								WeatherSeason.Winter, 
								WeatherSeason.Spring },
							WeatherPatterns = new List<WeatherState>()
							{
								WeatherState.FewClouds,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds,
								WeatherState.FewClouds,
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds,
								WeatherState.FewClouds,
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds
							}
						},
						#endregion
						#region Cloudy
						new WeatherSystem()
						{
							Name = "Cloudy",
							Probability = 1.0f / 45.0f,
							RestrictedToSeason = new WeatherSeason[] { 
								WeatherSeason.Summer, 
								WeatherSeason.Fall, 
								WeatherSeason.Winter, 
								WeatherSeason.Spring },
							WeatherPatterns = new List<WeatherState>()
							{
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds
							}
						},
						#endregion
						#region Summer Clouds
						new WeatherSystem()
						{
							Name = "SummerClouds",
							Probability = 1.0f/20.0f,
							RestrictedToSeason = new WeatherSeason[] { WeatherSeason.Summer },
							WeatherPatterns = new List<WeatherState>()
							{
								WeatherState.FewClouds,
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.ScatteredClouds,
								WeatherState.FewClouds
							}
						}
						#endregion
					},
					ClearWeather = new WeatherSystem()
					{
						Name = "ClearWeather",
						Probability = 1.0f/20.0f,
						RestrictedToSeason = new WeatherSeason[] { WeatherSeason.Summer },
						WeatherPatterns = new List<WeatherState>()
						{
							WeatherState.ScatteredClouds,
							WeatherState.FewClouds
						}
					}
				}
				#endregion
			};

			// Set last, once every default and the Patterns table are in place.
			this.Initialized = true;
		}

		/// <summary>
		/// Start and target are each sent as two bytes, weather type then cloud type. The two times
		/// follow as ranged integers for month, day, hour, minute and second, without the year.
		/// With Initialize's defaults, both times are DateTime.MinValue and go out as month 1, day
		/// 1, 00:00:00.
		/// </summary>
		public OutgoingMessage NetworkSerialize(INetworkProcessor networkProcessor)
		{
			OutgoingMessage retMessage = networkProcessor.CreateMessage(this, Entity.UniqueId);

			retMessage.Message.Write((byte)this.StartState.WeatherType);
			retMessage.Message.Write((byte)this.StartState.CloudType);
			retMessage.Message.Write((byte)this.TargetState.WeatherType);
			retMessage.Message.Write((byte)this.TargetState.CloudType);
			retMessage.Message.WriteRangedInteger(0, 12, this.StartTime.Month);
			retMessage.Message.WriteRangedInteger(0, 30, this.StartTime.Day);
			retMessage.Message.WriteRangedInteger(0, 24, this.StartTime.Hour);
			retMessage.Message.WriteRangedInteger(0, 60, this.StartTime.Minute);
			retMessage.Message.WriteRangedInteger(0, 60, this.StartTime.Second);
			retMessage.Message.WriteRangedInteger(0, 12, this.TransitionEndTime.Month);
			retMessage.Message.WriteRangedInteger(0, 30, this.TransitionEndTime.Day);
			retMessage.Message.WriteRangedInteger(0, 24, this.TransitionEndTime.Hour);
			retMessage.Message.WriteRangedInteger(0, 60, this.TransitionEndTime.Minute);
			retMessage.Message.WriteRangedInteger(0, 60, this.TransitionEndTime.Second);
			
			return retMessage;
		}

		public void NetworkUpdate(NetIncomingMessage msg)
		{
		}

		public bool IsNetworkDirty { get; set; }

		public NetDeliveryMethod GetDeliveryMethod()
		{
			// Reliable, but a message arriving after a newer one is dropped, so clients settle on
			// the latest weather.
			return NetDeliveryMethod.ReliableSequenced;
		}

		public int GetSequenceChannel()
		{
			return (int)NetworkChannels.Weather;
		}

		public RealmExplorer.Server.Network.Messaging.OutgoingMessage.RecipientTargets GetRecipientTargets()
		{
			// Weather goes to every client, not only those near the entity.
			return RealmExplorer.Server.Network.Messaging.OutgoingMessage.RecipientTargets.EveryoneGlobal;
		}

		public RealmExplorer.Server.Network.Messaging.OutgoingMessage.ExclusionTargets GetExclusionTargets()
		{
			return RealmExplorer.Server.Network.Messaging.OutgoingMessage.ExclusionTargets.None;
		}

		public MessageHeaders GetMessageHeader()
		{
			return MessageHeaders.ComponentWeather;
		}
	}

	/// <summary>
	/// Data for one weather system: its ordered states, the seasons it may occur in and its
	/// probability.
	/// </summary>
	public class WeatherSystem
	{
		public string Name { get; set; }
		public List<WeatherState> WeatherPatterns { get; set; }
		public WeatherSeason[] RestrictedToSeason { get; set; }
		public float Probability { get; set; }


		public WeatherSystem() { }
	}

	public class WeatherRegion
	{
		public RegionType Type { get; set; }
		public float LengthOfYear { get; set; }


		/// <summary>
		/// A quarter of LengthOfYear. Spring starts 10 days before the end of the first quarter,
		/// and each later season starts one SeasonLength after the previous one.
		/// </summary>
		public float SeasonLength { get { return LengthOfYear / 4; } }
		public float StartOfSpring { get { return SeasonLength - 10.0f; } }
		public float StartOfSummer { get { return StartOfSpring + SeasonLength; } }
		public float StartOfFall { get { return StartOfSummer + SeasonLength; } }
		public float StartOfWinter { get { return StartOfFall + SeasonLength; } }

		/// <summary>
		/// Checks the boundaries in calendar order, so days before spring and days from
		/// StartOfWinter on are both winter. With 365 days: day 0 is Winter, 100 Spring, 200
		/// Summer, 300 Fall and 360 Winter.
		/// </summary>
		public WeatherSeason GetSeason(float dayOfYear)
		{
			if (dayOfYear < StartOfSpring)
			{
				return WeatherSeason.Winter;
			}
			else if (dayOfYear < StartOfSummer)
			{
				return WeatherSeason.Spring;
			}
			else if (dayOfYear < StartOfFall)
			{
				return WeatherSeason.Summer;
			}
			else if (dayOfYear < StartOfWinter)
			{
				return WeatherSeason.Fall;
			}

			return WeatherSeason.Winter;
		}

		public WeatherRegion() { }
	}

	/// <summary>
	/// Groups the systems for one region, with ClearWeather kept apart from the Systems list.
	/// </summary>
	public class WeatherPattern
	{
		public WeatherRegion Region { get; set; }
		public List<WeatherSystem> Systems { get; set; }
		public WeatherSystem ClearWeather { get; set; }

		public WeatherPattern() { }
	}
}
