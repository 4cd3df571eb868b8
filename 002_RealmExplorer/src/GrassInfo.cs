/*
 * Describes one kind of grass: its texture, grass type, range of plane counts, scale, random
 * scale, ground alignment and atlas rect. All of these fields are excluded from XML serialization.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

[Serializable]
public class GrassInfo: IObjectBaseInformations
{
    [XmlIgnore]
    public Texture2D Texture;

    [XmlIgnore]
    public GrassTypes GrassType;

    [XmlIgnore]
    public int PlaneMin = 1;

    [XmlIgnore]
    public int PlaneMax = 4;

    [XmlIgnore]
    public float Scale = 1;

    [XmlIgnore]
    public RandomInfo RandomScale = new RandomInfo();

    [XmlIgnore]
    public bool AlignToGround;

    [NonSerialized]
    public Rect Uv;

    public override Texture2D GetTexture(int x, int y, int z)
    {
        return Texture;
    }

    /// <summary>
    /// Falls back to an empty string when no texture is set.
    /// </summary>
    public override String GetName()
    {
        if (Texture != null)
        {
            return Texture.name;
        }
        return "";
    }
}
