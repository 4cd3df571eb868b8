using System;

namespace RealmExplorer.Server.Templates
{
    /// <summary>
    /// Access mask of a chat command.
    /// </summary>
    [Flags]
    public enum ChatCommandPermissions
    {
        None = 0
    }
}
