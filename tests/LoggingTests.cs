/*
 * Tests the client's exception types, its exception handler and its XML log formatter by pointing
 * the static Logger at a recording formatter and an in-memory writer. The constructor installs
 * both before each test. Handle runs the handler on one exception and parses what it wrote as XML.
 * The recording formatter's Last field exposes the entry itself, so tests can check categories and
 * message beside the XML fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using PelroTra.SupportDock.Client.Logging;
using Xunit;

namespace Tests
{
    public class LoggingTests
    {
        /// <summary>
        /// Keeps the last entry the handler logged and formats it as the host's XmlLogFormatter.
        /// </summary>
        private class RecordingFormatter : LogFormatter
        {
            /// <summary>
            /// Overwritten on every Format call, so it always holds the most recent entry; tests
            /// read its Categories and Message.
            /// </summary>
            public LogEntry Last;

            public override string Format(LogEntry log)
            {
                Last = log;
                // Delegating to XmlLogFormatter with an empty settings collection writes real XML,
                // which Handle can then parse.
                return new XmlLogFormatter(new NameValueCollection()).Format(log);
            }
        }

        private readonly RecordingFormatter formatter = new RecordingFormatter();
        private readonly StringWriter written = new StringWriter();

        public LoggingTests()
        {
            // Formatter and Writer are static on Logger. xUnit builds a new instance for each
            // test, so these lines also restore the writer after the test that sets it to null.
            Logger.Formatter = formatter;
            Logger.Writer = written;
        }

        private XElement Handle(Exception exception)
        {
            // Clearing matters because one test calls Handle twice, and the second parse would
            // otherwise see two concatenated documents and throw.
            written.GetStringBuilder().Clear();
            // The handler must hand back the very instance it was given.
            Assert.Same(exception, new CustomExceptionHandler(null).HandleException(exception, Guid.NewGuid()));
            return XElement.Parse(written.ToString());
        }

        [Fact]
        public void ExceptionTypesCarryTheirFields()
        {
            Guid id = Guid.NewGuid();
            Exception cause = new InvalidOperationException("cause");
            CustomException exception = new FileDownloadException(id, "S1", "Error", "details", cause);
            // The arrays follow the constructor's argument order: id, subscription code, type,
            // details, cause.
            Assert.Equal(new object[] { id, "S1", "Error", "details", cause },
                new object[] { exception.PatchMessageId, exception.ClientSubsCode, exception.Type, exception.Details, exception.InnerException });
            Assert.Equal("m", new MessageFetchException("m", cause).Message);
            Assert.Same(cause, new MessageFetchException("m", cause).InnerException);

            // Held as a plain Exception, the five-argument form shows its details and its cause.
            Exception plain = exception;
            Assert.Equal("details", plain.Message);
            Assert.Same(cause, plain.InnerException);
        }

        [Fact]
        public void HandlerLogsACustomErrorWithItsFieldsAndBothCategories()
        {
            Guid id = Guid.NewGuid();
            // The cause message contains angle brackets, so the parse in Handle only succeeds if
            // the formatter escapes them.
            XElement xml = Handle(new CommandExecutionException(id, "S1", "Error", "details", new InvalidOperationException("cause <1>")));
            Assert.Equal("ErrorLogEntry", xml.Name.LocalName);
            // The Error element carries the cause's message, not Details.
            Assert.Equal("cause <1>", (string)xml.Element("Error"));
            Assert.Equal(id.ToString(), (string)xml.Element("PatchMessageId"));
            Assert.Equal("S1", (string)xml.Element("ClientSubsCode"));
            Assert.Equal("Error", (string)xml.Element("Type"));
            Assert.Equal("details", (string)xml.Element("Details"));
            // Only this exception type is expected in both categories, in the order
            // ExceptionHandling, File.
            Assert.Equal(new[] { "ExceptionHandling", "File" }, formatter.Last.Categories);
        }

        [Fact]
        public void HandlerLogsOtherCustomTypesToFileOnly()
        {
            // With no cause, Error falls back to the exception's message, which is Details, as the
            // first test shows.
            XElement xml = Handle(new CustomException(Guid.NewGuid(), "S1", "error", "details", null));
            Assert.Equal("details", (string)xml.Element("Error"));
            Assert.Equal(new[] { "File" }, formatter.Last.Categories);

            // Without a cause the exception's own message is logged; with one, the cause's.
            Assert.Equal("Disk full", (string)Handle(new FileDownloadException("Disk full")).Element("Error"));
            Assert.Equal("late", (string)Handle(new MessageFetchException("m", new TimeoutException("late"))).Element("Error"));
        }

        [Fact]
        public void HandlerLogsAnyOtherExceptionThroughTheGenericBranch()
        {
            XElement xml = Handle(new TimeoutException("late"));
            // The generic branch has no patch id or subscription code, so both come out as empty
            // elements.
            Assert.Equal("", (string)xml.Element("PatchMessageId"));
            Assert.Equal("", (string)xml.Element("ClientSubsCode"));
            Assert.Equal(new[] { "File" }, formatter.Last.Categories);
            // With no writer, the handler still formats the entry and returns the exception. This
            // is seen through formatter.Last, whose Message is the exception's message.
            Logger.Writer = null;
            Exception plain = new TimeoutException("late");
            Assert.Same(plain, new CustomExceptionHandler(null).HandleException(plain, Guid.Empty));
            Assert.Equal("late", formatter.Last.Message);
        }

        [Fact]
        public void FormatterWritesACustomEntryAsLogEntryAndAPlainOneAsErrorLogEntry()
        {
            // An unset PatchMessageId on a CustomLogEntry is written as Guid.Empty, and the root
            // element is LogEntry rather than ErrorLogEntry.
            XElement xml = XElement.Parse(new XmlLogFormatter(null).Format(new CustomLogEntry { Action = "Download", FileName = "a.msi" }));
            Assert.Equal("LogEntry", xml.Name.LocalName);
            Assert.Equal(Guid.Empty.ToString(), (string)xml.Element("PatchMessageId"));
            Assert.Equal("Download", (string)xml.Element("Action"));
            Assert.Equal("a.msi", (string)xml.Element("FileName"));

            // A plain entry that lacks the handler's keys writes them as empty elements.
            xml = XElement.Parse(new XmlLogFormatter(null).Format(new LogEntry { Message = "m", ExtendedProperties = new Dictionary<string, object> { { "Type", "Info" } } }));
            Assert.Equal("ErrorLogEntry", xml.Name.LocalName);
            Assert.Equal("Info", (string)xml.Element("Type"));
            Assert.Equal("", (string)xml.Element("PatchMessageId"));
        }

        /// <summary>
        /// A LogEntry subtype that the formatter has no layout for.
        /// </summary>
        private class OtherEntry : LogEntry
        {
        }

        [Fact]
        public void FormatterRejectsAnEntryTypeWithoutALayout()
        {
            // The property dictionary is supplied, so the entry type is what the formatter
            // rejects.
            Assert.Throws<ArgumentOutOfRangeException>(() => new XmlLogFormatter(null).Format(new OtherEntry { ExtendedProperties = new Dictionary<string, object>() }));
        }
    }
}
