/*
 * Stand-in for the Enterprise Library logging block: the log entry 040's LogManager fills and the
 * Logger it hands the entry to. Each entry goes to the .NET trace listeners as one line (time,
 * severity, event id, message) under its categories.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        public LogEntry()
        {
            Categories = new List<string>();
        }

        public int EventId { get; set; }
        public ICollection<string> Categories { get; private set; }
        public TraceEventType Severity { get; set; }
        public string Message { get; set; }
    }

    public static class Logger
    {
        public static void Write(LogEntry entry)
        {
            Trace.WriteLine(string.Format("{0:u} {1} {2}: {3}", DateTime.Now, entry.Severity, entry.EventId, entry.Message),
                string.Join(",", entry.Categories));
        }
    }
}
