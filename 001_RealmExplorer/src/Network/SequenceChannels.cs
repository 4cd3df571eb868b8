/*
 * Names integer channel numbers 0 through 9. Admin and Actions are static fields rather than
 * const, so they can be reassigned at run time.
 */
namespace RealmExplorer.Network
{
  public class SequenceChannels
  {
    public const int ReliableUnodered = 0;
    public const int Connection       = 1;
    /// <summary>
    /// Shares value 1 with Connection, so the two cannot be told apart by number.
    /// </summary>
    public const int Authentication   = Connection;
    public const int GameObject       = 2;
    public const int Terrain          = 3;
    public const int Chat             = 4;
    public const int Time             = 5;
    public const int Weather          = 6;
    public const int Inventory        = 7;
 
    public static int Admin    = 8;
    public static int Actions  = 9;
  }
}
