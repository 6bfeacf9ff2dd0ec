using System;
using System.Collections.Specialized;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using PelroTra.SupportDock.Client.Logging;

namespace LoggingExample
{
    /// <summary>
    /// Plays the host's part: sets the formatter and writer on Logger, hands exceptions to the
    /// handler as the exception-handling block would, and formats one custom entry.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            XmlLogFormatter formatter = new XmlLogFormatter(new NameValueCollection());
            Logger.Formatter = formatter;
            Logger.Writer = Console.Out;

            CustomExceptionHandler handler = new CustomExceptionHandler(new NameValueCollection());
            handler.HandleException(new CustomException(Guid.NewGuid(), "SUBS-1", "Error", "Patch failed", new InvalidOperationException("Disk full")), Guid.NewGuid());
            handler.HandleException(new CustomException(Guid.NewGuid(), "SUBS-1", "Warning", "Retrying", null), Guid.NewGuid());
            handler.HandleException(new TimeoutException("No answer"), Guid.NewGuid());

            Console.WriteLine(formatter.Format(new CustomLogEntry
            {
                PatchMessageId = Guid.NewGuid(),
                Action = "Download",
                ActionDate = DateTime.UtcNow.ToString("u"),
                SubsCode = "SUBS-1",
                ErrorCode = "0",
                MessageDetail = "Downloaded",
                FileName = "patch.msi"
            }));
        }
    }
}
