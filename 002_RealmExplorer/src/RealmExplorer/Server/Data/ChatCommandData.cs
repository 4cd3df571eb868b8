/*
 * Wraps one chat line from a client with the speaker's connection, name, unique id and entity, and
 * parses it as a slash command. The line is split on single spaces at construction. Command name,
 * length, message and parameters are derived on demand, and a line not starting with "/" yields
 * -1, "" or an empty array.
 */
using System;
using System.Linq;
using Artemis;
using RealmExplorer.Server.Network.Messaging;
using RealmExplorer.Server.Systems;

namespace RealmExplorer.Server.Data
{
    public class ChatCommandData
    {
        public ChatCommandData(INetworkClient speaker, String commandString, String speakerName, ulong speakerUniqueId, Entity entity)
        {
            Speaker = speaker;
            CommandString = commandString;
            // Splitting on a single space means repeated spaces leave empty tokens, which
            // CommandParameters passes through.
            CommandTokens = commandString.Split(' ');
            
            SpeakerName = speakerName;
            SpeakerUniqueId = speakerUniqueId;
            SpeakerEntity = entity;
        }

        public string SpeakerName { get; private set; }
        public Entity SpeakerEntity { get; private set; }
        public ulong SpeakerUniqueId { get; private set; }
        public INetworkClient Speaker { get; private set; }
        public String CommandString { get; private set; }
        public String[] CommandTokens { get; private set; }

        public bool IsAction
        {
            get { return CommandString.StartsWith("/"); }
        }

        private int _commandLength;
        public int CommandLength
        {
            get
            {
                if (!IsAction)
                    return -1;

                // The first token's length is cached once found and includes the slash, so "/say
                // hi" gives 4.
                if (_commandLength > 0)
                    return _commandLength;

                var tokens = CommandString.Split(' ').ToList();
                if (tokens.Count > 0)
                {
                    var token = tokens[0];
                    _commandLength = token.Length;
                }

                return _commandLength;
            }
        }

        private String _commandName;
        public string CommandName
        {
            get
            {
                if (!IsAction)
                    return "";

                if (!String.IsNullOrEmpty(_commandName))
                    return _commandName;
                var tokens = CommandString.Split(' ').ToList();
                if (tokens.Count > 0)
                {
                    var token = tokens[0];
                    // Drops the leading slash and uppercases, so "/say hi" gives "SAY"; a lone "/"
                    // gives "" and is recomputed on every read.
                    _commandName = token.Substring(1, token.Length - 1).ToUpper();
                }
                
                return _commandName;
            }
        }

        public string CommandMessage
        {
            get
            {
                if (!IsAction)
                    return "";

                // Skips the command token plus one space: "/say hi there" has length 13 > 5, so
                // the message is "hi there".
                if (CommandString.Length > CommandLength + 1)
                {
                    return CommandString.Substring(CommandLength + 1);
                }
                
                return "";
            }
        }

        public string[] CommandParameters
        {
            get
            {
                if (!IsAction)
                    return new String[] {  };
                // Every token after the command goes into a new array on each call, so "/kick bob
                // now" yields ["bob", "now"].
                var args = new string[CommandTokens.Length - 1];
                Array.Copy(CommandTokens, 1, args, 0, CommandTokens.Length - 1);
                return args;
            }
        }
    }
}
