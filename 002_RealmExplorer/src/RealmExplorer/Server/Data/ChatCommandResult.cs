/*
 * Pairs a chat channel with a list of message strings; Messages is null until set.
 */
using System;
using System.Collections.Generic;
using RealmExplorer.Network;

namespace RealmExplorer.Server.Data
{
    public class ChatCommandResult
    {
        public ChatChannels Channel { get; set; }

        public List<String> Messages { get; set; }
    }
}
