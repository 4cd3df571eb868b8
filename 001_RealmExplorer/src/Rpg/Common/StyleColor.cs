/*
 * RGB byte color with a Used flag; Default is one shared static instance with zero channels and
 * Used false.
 */
namespace RealmExplorer.Rpg.Common
{
  public class StyleColor
  {
    public static readonly StyleColor Default = new StyleColor{ Red = 0, Green = 0, Blue = 0, Used = false};

    public bool Used { get; set; }
    public byte Red { get; set; }
    public byte Green { get; set; }
    public byte Blue { get; set; }
  }
}
