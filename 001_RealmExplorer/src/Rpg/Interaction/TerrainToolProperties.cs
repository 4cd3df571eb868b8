/*
 * Describes a terrain tool by default power and type, shape, modify type, range, use flags and a
 * list of per-type powers. The constructor starts that list empty rather than null.
 */
using System.Collections.Generic;

namespace RealmExplorer.Rpg.Interaction
{
  public class TerrainToolProperties
  {
    public float DefaultPower { get; set; }
    public byte DefaultType { get; set; }
    public TerrainModifyShape Shape { get; set; }
    public List<TerrainModifyPower> TerrainPowers { get; set; }
    public TerrainModifyType ModifyType { get; set; }
    public float Range { get; set; }
    public bool AcquireOnUse { get; set; }
    public bool ConsumeOnUse { get; set; }
    
    public TerrainToolProperties()
    {
      TerrainPowers = new List<TerrainModifyPower>();
    }
  }
}
