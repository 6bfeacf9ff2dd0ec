// Stand-in for Microsoft Enterprise Library's Logging block, which the package registry here does
// not serve: the entry, the formatter base and Logger.Write. The real block takes its formatter
// and writer from configuration, which is not rebuilt; here the host sets both on Logger.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// One entry to be logged.
    /// </summary>
    public class LogEntry
    {
        private ICollection<string> categories = new List<string>();

        public string Message { get; set; }

        public TraceEventType Severity { get; set; }

        public ICollection<string> Categories
        {
            get { return categories; }
        }

        public IDictionary<string, object> ExtendedProperties { get; set; }
    }

    /// <summary>
    /// Writes entries: each is formatted by Formatter and written to Writer as a line.
    /// </summary>
    public static class Logger
    {
        public static LogFormatter Formatter { get; set; }

        public static TextWriter Writer { get; set; }

        public static void Write(LogEntry log)
        {
            Writer.WriteLine(Formatter.Format(log));
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    /// <summary>
    /// Turns an entry into text.
    /// </summary>
    public abstract class LogFormatter
    {
        public abstract string Format(LogEntry log);
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    /// <summary>
    /// Configuration data of a custom formatter.
    /// </summary>
    public class CustomFormatterData
    {
    }
}
