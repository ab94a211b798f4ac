/*
 * Times numbered intervals: StartWatch starts a stopwatch for an id, replacing any earlier one,
 * and StopWatch stops it and returns the title with the elapsed milliseconds.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace CysaVio.Utilities
{
    /// <summary>
    /// Numbered stopwatches for the debug window: StopWatch returns the line it logs.
    /// </summary>
    public static class DebugUtil
    {
        private static readonly Dictionary<int, Stopwatch> watches = new Dictionary<int, Stopwatch>();

        public static void StartWatch(int id, string title)
        {
            lock (watches)
                watches[id] = Stopwatch.StartNew();
        }

        public static string StopWatch(int id, string title)
        {
            Stopwatch watch;
            // An id that was never started gives the title alone, with no time.
            lock (watches)
                if (!watches.TryGetValue(id, out watch))
                    return title + "\n";
            watch.Stop();
            // A title "Load" after 1234 ms gives "Load: 1234 ms\n".
            return title + ": " + watch.ElapsedMilliseconds + " ms\n";
        }
    }
}
