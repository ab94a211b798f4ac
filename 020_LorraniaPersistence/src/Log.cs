/*
 * The log that BaseDao writes its saves and deletes to (CysaVio.Logger.Log, which nothing else
 * provides): the lines go to the .NET trace, whose listeners the program's configuration sets.
 */
using System.Diagnostics;

namespace CysaVio.Logger
{
    internal static class Log
    {
        public static void Info(string message)
        {
            Trace.TraceInformation(message);
        }

        public static void Error(string message)
        {
            Trace.TraceError(message);
        }
    }
}
