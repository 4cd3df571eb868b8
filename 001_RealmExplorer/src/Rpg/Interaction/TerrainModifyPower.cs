/*
 * Pairs a terrain type byte with a float power, set directly or through the two-argument
 * constructor.
 */
namespace RealmExplorer.Rpg.Interaction
{
  public class TerrainModifyPower
  {
    public float Power { get; set; }
    public byte Type { get; set; }

    public TerrainModifyPower()
    {
    }

    public TerrainModifyPower(byte type, float power)
    {
      Type = type;
      Power = power;
    }
  }
}
