// Stand-in for EntLib5Logging, an outside logging wrapper that no registry here serves: Warn writes
// one warning entry to standard error, so a failure that disposal swallows is still seen.
using System;

namespace EntLib5Logging
{
    public static class Log
    {
        public static void Warn(string message)
        {
            Console.Error.WriteLine($"WARN: { message }");
        }
    }
}
