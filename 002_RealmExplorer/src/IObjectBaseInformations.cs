/*
 * Abstract base for objects placed on the terrain, holding an id, a chance, a height side and a
 * display name. Its virtual per-cell hooks for scale, orientation, texture and object return
 * neutral values here (scale 1, a zero vector, null), and DetailInfo overrides the ones it needs.
 */
using System;

using System.Xml.Serialization;
using UnityEngine;
using LibNoise;
[Serializable]
public abstract class IObjectBaseInformations
{
    [NonSerialized]
    public int ObjectId;
    public HeightSides HeightSide;
    public int Chance = 0;

    string _Name;
    public string Name
    {
        get
        {
            // A null or empty name falls back to GetName(); the result is cached only when
            // non-empty, otherwise GetName() runs again on the next read.
            if (_Name == null || _Name.Length == 0)
                _Name = GetName();
            return _Name;
        }
        set
        {
            _Name = value;
        }
    }

    [XmlIgnore]
    public string NoiseNameScale = "";
    [XmlIgnore]
    public IModule NoiseScaleModule;

    public virtual string GetName()//Name.
    {
        return "";
    }
    public virtual Vector3 GetScale(ref SFastRandom FRandom, int x, int y, int z)
    {
        return new Vector3(1, 1, 1);
    }
    public virtual float GetScaleF(ref SFastRandom FRandom, int x, int y, int z)
    {
        return 1;
    }

    public virtual float GetScaleF(float Random)
    {
        return 1;
    }
    public virtual Vector3 GetOrientation(int x, int y, int z)
    {
        return new Vector3();
    }
    public virtual Texture2D GetTexture(int x, int y, int z)
    {
        return null;
    }
    public virtual GameObject GetObject(int x, int y, int z)
    {
        return null;
    }
}
