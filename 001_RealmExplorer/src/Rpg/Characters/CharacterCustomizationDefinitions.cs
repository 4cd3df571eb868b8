/*
 * Keeps a process-wide registry of character definitions in static properties, together with an
 * optional compressed byte form and its length. Load must run before any lookup, because
 * GetDefinition, GetPlayableDefinition and GetPlayableDefinitions dereference Definitions. Reset
 * clears everything but also needs a loaded list. GenerateDummy looks up a definition id and turns
 * the gender, customization bytes and colors into style keys. It makes one key for each expected
 * part that has a matching part definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RealmExplorer.Rpg.Common;
using RealmExplorer.Utilities;

namespace RealmExplorer.Rpg.Characters
{
  public static class CharacterCustomizationDefinitions
  {
    #region Properties

    /// <summary>
    /// These are the parts GenerateDummy visits, and the keys it returns follow this order.
    /// </summary>
    public static readonly List<StyleKeyPart> ExpectedParts = new List<StyleKeyPart>
    {
      StyleKeyPart.Chest,
      StyleKeyPart.LeftArm,
      StyleKeyPart.RightArm,
      StyleKeyPart.LeftHand,
      StyleKeyPart.RightHand,
      StyleKeyPart.LeftLeg,
      StyleKeyPart.RightLeg,
      StyleKeyPart.LeftFoot,
      StyleKeyPart.RightFoot,
      StyleKeyPart.Waist,
      StyleKeyPart.Head,
      StyleKeyPart.Hair,
      StyleKeyPart.FacialHair,
      StyleKeyPart.Skirt
    };

    public static List<CharacterCustomizationDefinition> Definitions { get; private set; }
    public static byte[] CompressedDefinitions { get; private set; }
    public static int CompressedDefinitionsLength { get; private set; }

    #endregion

    #region Static Methods

    public static CharacterCustomizationDefinition GetDefinition(ushort id)
    {
      // Returns the first definition with this id, or null; throws if Load has not supplied a
      // list.
      var definition = Definitions.FirstOrDefault(d => d.Id == id);

      if (definition == null) definition = null;

      return definition;
    }

    public static CharacterCustomizationDefinition GetPlayableDefinition(ushort id)
    {
      // Same lookup, but Playable must also be true, so an existing unplayable id yields null.
      var definition = Definitions.FirstOrDefault(d => d.Id == id && d.Playable == true);

      if (definition == null) definition = null;

      return definition;
    }

    public static List<CharacterCustomizationDefinition> GetPlayableDefinitions()
    {
      return Definitions.Where(d => d.Playable == true).ToList();
    }

    public static void Load(List<CharacterCustomizationDefinition> definitions = null, byte[] compressedDefinitions = null)
    {
      Definitions = definitions;
      CompressedDefinitions = compressedDefinitions;

      // Without compressed data, the length keeps whatever an earlier Load stored; only Reset sets
      // it to 0.
      if (compressedDefinitions != null) CompressedDefinitionsLength = compressedDefinitions.Length;
    }

    public static void Reset()
    {
      // Throws if Definitions is already null, for example when Reset runs twice or before Load.
      Definitions.TrimExcess();
      Definitions = null;
      CompressedDefinitions = null;
      CompressedDefinitionsLength = 0;
    }

    public static List<StyleKey> GenerateDummy(ushort id, Gender gender, byte customization, byte hairCustomization,
      byte facialHairCustomization, StyleColor customizationColor, StyleColor hairColor, StyleColor facialHairColor)
    {
      var keys = new List<StyleKey>();

      var definition = CharacterCustomizationDefinitions.GetDefinition(id);
      
      // An unknown id, or a gender missing from AvailableGenders, yields an empty list rather than
      // null.
      if (definition == null || !definition.AvailableGenders.Contains(gender)) return keys;

      StyleKey key;
      
      foreach (var part in CharacterCustomizationDefinitions.ExpectedParts)
      {
        key = null;
        
        // Hair and FacialHair each use their own customization byte and color; every other part
        // uses the body customization byte and color. For example, with hairCustomization 3 the
        // Hair key comes from the part definition whose Customization is 3.
        switch (part)
        {
          case StyleKeyPart.Hair:
            key = definition.GetStyleKey(gender, part, hairCustomization);

            // The key is a copy, so the color is not left on the definition for later calls.
            if (key != null) key.Color = hairColor;

            break;

          case StyleKeyPart.FacialHair:
            key = definition.GetStyleKey(gender, part, facialHairCustomization);

            if (key != null) key.Color = facialHairColor;

            break;

          default:
            key = definition.GetStyleKey(gender, part, customization);

            if (key != null) key.Color = customizationColor;

            break;
        }

        // Parts with no matching definition are skipped, so the result can hold fewer than the 14
        // expected parts.
        if (key != null) keys.Add(key);
      }
      return keys;
    }

    #endregion
  }
}
