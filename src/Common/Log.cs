/*
 * Writes leveled log lines to standard error, each prefixed with a padded level tag; DebugFormat
 * formats with string.Format first.
 */
namespace Mars.inPhoto.Common.Logging
{
    using System;

    internal static class Log
    {
        public static void Info(string message) => Console.Error.WriteLine("INFO  " + message);

        public static void Debug(string message) => Console.Error.WriteLine("DEBUG " + message);

        public static void DebugFormat(string format, params object[] args) => Debug(string.Format(format, args));
    }
}
