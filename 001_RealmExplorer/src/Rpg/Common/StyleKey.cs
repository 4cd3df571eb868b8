/*
 * Identifies a visual style by a ushort key, the body part it applies to, a color and an integer
 * priority that defaults to StyleKeyPartPriority.Normal. A ushort converts implicitly to a key
 * with a fresh color, and ToString prints every field.
 */
using System.Collections.Generic;

namespace RealmExplorer.Rpg.Common
{
  public class StyleKey
  {
    #region Static Properties

    /// <summary>
    /// Lists Hair and FacialHair, the same two parts that GenerateDummy gives their own
    /// customization byte and color.
    /// </summary>
    public static readonly List<StyleKeyPart> MountedParts = new List<StyleKeyPart>() { StyleKeyPart.Hair, StyleKeyPart.FacialHair };

    #endregion

    #region Properties

    public ushort Key { get; set; }

    public StyleKeyPart Part { get; set; }
    
    public StyleColor Color { get; set; } 

    public int Priority { get; set; } 
    
    #endregion

    #region Constructor

    public StyleKey()
    {
      Color = new StyleColor();
    }

    public StyleKey(ushort key, StyleKeyPart part, StyleColor color, int priority = StyleKeyPartPriority.Normal)
    {
      Key = key;
      Part = part;
      Priority = priority;
      // Stores the color reference as given; a null color makes ToString throw.
      Color = color;
    }
    #endregion

    #region Static Methods

    public static implicit operator StyleKey(ushort key)
    {
      // Part keeps the enum's zero value and Priority stays 0.
      return new StyleKey { Key = key, Color = new StyleColor() };
    }

    public override string ToString()
    {
      return string.Format("Key: [{0}] - {1} | Priority: {2} | Color: {3}, {4}, {5} - {6}", 
        Key, Part, Priority, Color.Red, Color.Green, Color.Blue, Color.Used);
    }

    #endregion
  }
}
