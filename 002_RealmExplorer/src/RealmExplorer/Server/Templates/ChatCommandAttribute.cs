/*
 * Marks a class with a chat command name and its ChatCommandPermissions access mask, both kept in
 * public fields.
 */
using System;

namespace RealmExplorer.Server.Templates
{
    [AttributeUsage(System.AttributeTargets.Class)]
    public class ChatCommandAttribute : Attribute
    {
        public string Name;

        public ChatCommandPermissions AccessMask;

        public ChatCommandAttribute(string name, ChatCommandPermissions accessMask)
        {
            Name = name;
            AccessMask = accessMask;
        }
    }
}
