/*
 * Holds a named current and maximum value. AsPercent returns the fraction Current/Max, so 25 of 50
 * gives 0.5.
 */
namespace RealmExplorer.Rpg.Characters
{
  public class StatusLevel
  {
    public float Current { get; set; }
    public float Max { get; set; }
    public byte Color { get; set; }
    public string Name { get; set; }
    public bool Public { get; set; }

    public float AsPercent()
    {
      return Current / Max;
    }
  }
}
