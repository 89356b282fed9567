using System;
using System.Diagnostics;

namespace HDGuardPortal
{
  /// <summary>
  /// Writes the program's errors to the application event log under the source "HDGuardPortal".
  /// Where the log cannot be written (no right to create the source), the entry goes to the
  /// console so that the error is not lost.
  /// </summary>
  public sealed class MyEventLog
  {
    private const string SourceName = "HDGuardPortal";

    private MyEventLog()
    {
    }

    public static void WriteLogEntry(string method, string detail, string message, EventLogEntryType entryType)
    {
      string text = method + ": " + message + Environment.NewLine + detail;
      try
      {
        if (!EventLog.SourceExists(SourceName))
        {
          EventLog.CreateEventSource(SourceName, "Application");
        }
        EventLog.WriteEntry(SourceName, text, entryType);
      }
      catch (Exception)
      {
        Console.Error.WriteLine(entryType + " " + text);
      }
    }
  }
}
