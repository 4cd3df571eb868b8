// Stand-in for the Unity engine's UnityEngine assembly, written for this project: error logging to the
// standard error stream.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
