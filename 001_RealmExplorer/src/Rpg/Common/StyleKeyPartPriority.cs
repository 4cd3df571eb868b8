namespace RealmExplorer.Rpg.Common
{
  /// <summary>
  /// Priorities for style keys; larger values rank higher, Normal is the default.
  /// </summary>
  public class StyleKeyPartPriority
  {
    // The maximum possible value.
    public const int Highest = 2147483647;

    public const int High = 100;
  
    public const int Normal = 0;
    
    public const int Low = -100; 
    
    // The minimum possible value.
    public const int Lowest = -2147483648;
  }
}
