using System;

namespace RealmExplorer
{
  /// <summary>
  /// Static identity of the game shared by client and server builds.
  /// </summary>
  public static class GameInfo
  {
    public const string Version = "0.27.0a";
    public const string Name = "Realm Explorer";
    public const string Copyright = "Copyright © 2012-2014 Example Studios. All rights reserved.";

    public static readonly Guid GameId = new Guid("67b27499-d669-4824-a7c6-8cf40a9df33d");
  }
}
