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
            public LogEntry Last;

            public override string Format(LogEntry log)
            {
                Last = log;
                return new XmlLogFormatter(new NameValueCollection()).Format(log);
            }
        }

        private readonly RecordingFormatter formatter = new RecordingFormatter();
        private readonly StringWriter written = new StringWriter();

        public LoggingTests()
        {
            Logger.Formatter = formatter;
            Logger.Writer = written;
        }

        private XElement Handle(Exception exception)
        {
            Assert.Same(exception, new CustomExceptionHandler(null).HandleException(exception, Guid.NewGuid()));
            return XElement.Parse(written.ToString());
        }

        [Fact]
        public void ExceptionTypesCarryTheirFields()
        {
            Guid id = Guid.NewGuid();
            Exception cause = new InvalidOperationException("cause");
            CustomException exception = new FileDownloadException(id, "S1", "Error", "details", cause);
            Assert.Equal(new object[] { id, "S1", "Error", "details", cause },
                new object[] { exception.PatchMessageId, exception.ClientSubsCode, exception.Type, exception.Details, exception.InnerException });
            Assert.Equal("m", new MessageFetchException("m", cause).Message);
        }

        [Fact]
        public void HandlerLogsACustomErrorWithItsFieldsAndBothCategories()
        {
            Guid id = Guid.NewGuid();
            XElement xml = Handle(new CustomException(id, "S1", "Error", "details", new InvalidOperationException("cause <1>")));
            Assert.Equal("ErrorLogEntry", xml.Name.LocalName);
            Assert.Equal("cause <1>", (string)xml.Element("Error"));
            Assert.Equal(id.ToString(), (string)xml.Element("PatchMessageId"));
            Assert.Equal("S1", (string)xml.Element("ClientSubsCode"));
            Assert.Equal("Error", (string)xml.Element("Type"));
            Assert.Equal("details", (string)xml.Element("Details"));
            Assert.Equal(new[] { "ExceptionHandling", "File" }, formatter.Last.Categories);
        }

        [Fact]
        public void HandlerLogsOtherCustomTypesToFileOnly()
        {
            XElement xml = Handle(new CustomException(Guid.NewGuid(), "S1", "error", "details", null));
            Assert.Equal("", (string)xml.Element("Error"));
            Assert.Equal(new[] { "File" }, formatter.Last.Categories);
        }

        [Fact]
        public void HandlerLogsAnyOtherExceptionThroughTheGenericBranch()
        {
            XElement xml = Handle(new CommandExecutionException(Guid.NewGuid(), "S1", "Error", "details", null));
            Assert.Equal("", (string)xml.Element("PatchMessageId"));
            Assert.Equal("", (string)xml.Element("ClientSubsCode"));
            Assert.Equal(new[] { "File" }, formatter.Last.Categories);
            Logger.Writer = null;
            Exception plain = new TimeoutException("late");
            Assert.Same(plain, new CustomExceptionHandler(null).HandleException(plain, Guid.Empty));
            Assert.Equal("late", formatter.Last.Message);
        }

        [Fact]
        public void FormatterWritesACustomEntryAsLogEntry()
        {
            XElement xml = XElement.Parse(new XmlLogFormatter(null).Format(new CustomLogEntry { Action = "Download", FileName = "a.msi" }));
            Assert.Equal("LogEntry", xml.Name.LocalName);
            Assert.Equal(Guid.Empty.ToString(), (string)xml.Element("PatchMessageId"));
            Assert.Equal("Download", (string)xml.Element("Action"));
            Assert.Equal("a.msi", (string)xml.Element("FileName"));
        }

        private class OtherEntry : LogEntry
        {
        }

        [Fact]
        public void FormatterRejectsAnEntryTypeWithoutALayout()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => new XmlLogFormatter(null).Format(new OtherEntry { ExtendedProperties = new Dictionary<string, object>() }));
        }
    }
}
