/*
 * Wraps Enterprise Library logging: both overloads build a LogEntry in the Audit category with the
 * given event id and severity, then pass it to Logger.Write.
 */
using System;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace VisualQueryBuilder.Managers
{
	public static class LogManager
	{
		public static void Write(string message, TraceEventType severity, int eventId)
		{
			var entry = new LogEntry
			{
				EventId = eventId,
				Categories = { "Audit" },
				Severity = severity,
				Message = message
			};
			Logger.Write(entry);
		}
		public static void Write(Exception e, TraceEventType severity, int eventId)
		{
			// The message joins the exception's Message, its InnerException text, which is empty
			// when null, and its stack trace on separate lines.
			var entry = new LogEntry
			{
				EventId = eventId,
				Categories = { "Audit" },
				Severity = severity,
				Message = "Message: " + e.Message + "\n InnerException: " + e.InnerException + "\n StackTrace: " + e.StackTrace
			};
			Logger.Write(entry);
		}
	}
}
