/*
 * Pairs a weather type with a cloud type and offers named presets as static properties. Each
 * preset getter builds a new instance on every read, so a caller can change the result without
 * affecting later reads. The presets carry XmlIgnore, and the parameterless constructor defaults
 * to clear weather with no clouds.
 */
using System;
using System.Xml.Serialization;

using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Rpg.Weather
{
  public class WeatherState
  {
    #region Properties

    public WeatherType WeatherType { get; set; }

    public CloudType CloudType { get; set; }

    #endregion

    #region Constructors

    /// <summary>
    /// Gives the same values as the Clear preset. XmlSerializer needs a parameterless constructor
    /// to create the object.
    /// </summary>
    public WeatherState()
    {
      WeatherType = WeatherType.Clear;
      CloudType = CloudType.None;
    }

    public WeatherState(WeatherType weather, CloudType clouds)
    {
      WeatherType = weather;
      CloudType = clouds;
    }

    #endregion

    #region Methods

    public override string ToString()
    { 
      // Prints both enum names in brackets, for example [Fog]/[Overcast] for the Fog preset.
      return String.Format("[{0}]/[{1}]", WeatherType, CloudType);
    }

    #endregion

    #region WeatherStates

    [XmlIgnore]
    public static WeatherState Clear
    {
      get
      {
        // Returns a new object on each call, so comparing two reads of Clear with == compares
        // references and gives false.
        return new WeatherState(WeatherType.Clear, CloudType.None);
      }
    }

    [XmlIgnore]
    public static WeatherState FewClouds
    {
      get
      {
        return new WeatherState(WeatherType.Clear, CloudType.Few);
      }
    }

    [XmlIgnore]
    public static WeatherState ScatteredClouds
    {
      get
      {
        return new WeatherState(WeatherType.Clear, CloudType.Scattered);
      }
    }

    [XmlIgnore]
    public static WeatherState BrokenClouds
    {
      get
      {
        return new WeatherState(WeatherType.Clear, CloudType.Broken);
      }
    }

    [XmlIgnore]
    public static WeatherState Overcast
    {
      get
      {
        // Overcast keeps WeatherType.Clear and differs from Clear only in its cloud cover.
        return new WeatherState(WeatherType.Clear, CloudType.Overcast);
      }
    }

    [XmlIgnore]
    public static WeatherState Misty
    {
      get
      {
        // Misty uses broken clouds, while every other preset from here on uses overcast.
        return new WeatherState(WeatherType.Misty, CloudType.Broken);
      }
    }

    [XmlIgnore]
    public static WeatherState Fog
    {
      get
      {
        return new WeatherState(WeatherType.Fog, CloudType.Overcast);
      }
    }

    [XmlIgnore]
    public static WeatherState HeavyFog
    {
      get
      {
        // HeavyFog maps to WeatherType.ValleyMist, so ToString shows [ValleyMist], not the preset
        // name.
        return new WeatherState(WeatherType.ValleyMist, CloudType.Overcast);
      }
    }

    [XmlIgnore]
    public static WeatherState Snowy
    {
      get
      {
        return new WeatherState(WeatherType.Snowy, CloudType.Overcast);
      }
    }

    [XmlIgnore]
    public static WeatherState HeavySnow
    {
      get
      {
        return new WeatherState(WeatherType.HeavySnow, CloudType.Overcast);
      }
    }

    [XmlIgnore]
    public static WeatherState LightSnow
    {
      get
      {
        return new WeatherState(WeatherType.LightSnow, CloudType.Overcast);
      }
    }

    [XmlIgnore]
    public static WeatherState LightRain
    {
      get
      {
        return new WeatherState(WeatherType.LightRain, CloudType.Overcast);
      }
    }

    [XmlIgnore]
    public static WeatherState Glamour
    {
      get
      {
        return new WeatherState(WeatherType.Glamour, CloudType.Overcast);
      }
    }

    [XmlIgnore]
    public static WeatherState Stormy
    {
      get
      {
        return new WeatherState(WeatherType.Stormy, CloudType.Overcast);
      }
    }

    [XmlIgnore]
    public static WeatherState Storm
    {
      get
      {
        return new WeatherState(WeatherType.Storm, CloudType.Overcast);
      }
    }

    #endregion
  }
}
