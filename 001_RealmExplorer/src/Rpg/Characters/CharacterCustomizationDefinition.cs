/*
 * Describes one character type: its subtypes, allowed genders, per-gender style sets, color
 * options and playable flag. It also holds part definitions, which map a gender, body part and
 * customization byte to a style key. GetStyleKey and GetStyleSet return the first match in those
 * lists. Instantiate builds a new definition that shares the same list instances.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using RealmExplorer.Rpg.Common;

namespace RealmExplorer.Rpg.Characters
{
  public class CharacterCustomizationDefinition
  {
    public virtual ushort Id { get; set; }
    public virtual string Name { get; set; }
    public virtual string Description { get; set; }
    public virtual List<CharacterCustomizationDefinitionSubType> SubTypes { get; set; }
    public virtual List<Gender> AvailableGenders { get; set; }
    public virtual List<GenderStyleSet> StyleSets { get; set; }

    public virtual StyleColorsAllowed CustomizationColorsAllowed { get; set; }
    public virtual List<StyleColor> CustomizationColors { get; set; }

    public virtual StyleColorsAllowed HairColorsAllowed { get; set; }
    public virtual List<StyleColor> HairColors { get; set; }

    public virtual StyleColorsAllowed FacialHairColorsAllowed { get; set; }
    public virtual List<StyleColor> FacialHairColors { get; set; }

    public virtual bool Playable { get; set; }
    public virtual List<CharacterStyleKeyPartDefinition> StyleKeyPartDefinitions { get; set; }


    /// <summary>
    /// Returns a copy of the style key of the first part definition matching gender, part and
    /// customization, or null when none matches; throws if StyleKeyPartDefinitions is null.
    /// </summary>
    public StyleKey GetStyleKey(Gender gender, StyleKeyPart part, byte customization)
    {
      // This is a linear scan, so when several entries share a gender, part and customization, the
      // earliest in the list wins.
      var keyPart = StyleKeyPartDefinitions.FirstOrDefault(d => 
        d.Gender == gender && 
        d.StyleKey.Part == part && 
        d.Customization == customization);
      
      if (keyPart == null) return null;
      
      // The new key holds the same StyleColor instance as the definition's key. Reassigning its
      // Color property leaves the definition alone, but changing that color's Red, Green or Blue
      // would change the definition's color too.
      return new StyleKey(keyPart.StyleKey.Key, keyPart.StyleKey.Part, keyPart.StyleKey.Color, keyPart.StyleKey.Priority);
    }

    public string GetStyleSet(Gender gender)
    {
      // Returns the style set name of the first entry with this gender, or null if there is none;
      // throws if StyleSets is null.
      var set = StyleSets.FirstOrDefault(s => s.Gender == gender);
      
      if (set != null) return set.StyleSet;
      
      return null;
    }

    public CharacterCustomizationDefinition Instantiate()
    {
      // This is a shallow copy: the lists are the same instances, so adding to SubTypes or
      // StyleSets on either object shows up on both.
      return new CharacterCustomizationDefinition
      {
        AvailableGenders = AvailableGenders,
        CustomizationColors = CustomizationColors,
        CustomizationColorsAllowed = CustomizationColorsAllowed,
        Description = Description,
        FacialHairColors = FacialHairColors,
        FacialHairColorsAllowed = FacialHairColorsAllowed,
        HairColors = HairColors,
        HairColorsAllowed = HairColorsAllowed,
        Id = Id,
        Name = Name,
        Playable = Playable,
        StyleKeyPartDefinitions = StyleKeyPartDefinitions,
        StyleSets = StyleSets,
        SubTypes = SubTypes
      };
    }
  }
}
