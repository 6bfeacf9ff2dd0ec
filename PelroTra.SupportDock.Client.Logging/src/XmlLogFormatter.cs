/*
 * Turns a log entry into an indented XML fragment for a text sink. Format picks a layout by the
 * entry's exact runtime type. A CustomLogEntry becomes a LogEntry element built from its own
 * fields. A plain LogEntry becomes an ErrorLogEntry element built from its message and the
 * ClientSubsCode, PatchMessageId, Type, Details and StackTrace extended properties, the keys
 * CustomExceptionHandler fills in. Both layouts start with an XML declaration, which the final
 * Substring cuts off by position so the result begins at the root element.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

namespace PelroTra.SupportDock.Client.Logging
{
    /// <summary>
    /// This class is used for log formatting 
    /// </summary>
    [ConfigurationElementType(typeof(CustomFormatterData))]
    public class XmlLogFormatter : LogFormatter
    {
        private NameValueCollection m_attributes;

        /// <summary>
        /// This constructor stores the formatter attributes given by the configuration
        /// </summary>
        /// <param name="attributes">Contains Properties and its values</param>
        public XmlLogFormatter(NameValueCollection attributes)
        {
            m_attributes = attributes;
        }

        /// <summary>
        /// This method is used for formatting the log
        /// </summary>
        /// <param name="log">object of log entry</param>
        /// <returns>The log entry as XML without the XML declaration</returns>
        public override string Format(LogEntry log)
        {
            using (StringWriter writer = new StringWriter())
            {
                // GetType().Equals matches only the exact type, so a class derived from
                // CustomLogEntry takes neither branch, and neither does any other LogEntry
                // subclass.
                if (log.GetType().Equals(typeof(CustomLogEntry)))
                {
                    CustomLogEntry customlog=(CustomLogEntry)log;
                    XmlTextWriter textWriter = new XmlTextWriter(writer);
                    textWriter.Formatting = Formatting.Indented;
                    textWriter.Indentation = 2;
                    // The declaration written here is what the fixed offset at the end removes, so
                    // any change to it or to the writer settings before it shifts what that offset
                    // cuts.
                    textWriter.WriteStartDocument(true);
                    textWriter.WriteStartElement("LogEntry");
                    // A null string property comes out as an empty element rather than being left
                    // out, so every entry of this layout has the same seven children.
                    textWriter.WriteElementString("PatchMessageId", customlog.PatchMessageId.ToString());
                    textWriter.WriteElementString("Action", customlog.Action);
                    textWriter.WriteElementString("ActionDate", customlog.ActionDate);
                    textWriter.WriteElementString("SubsCode", customlog.SubsCode);
                    textWriter.WriteElementString("ErrorCode", customlog.ErrorCode);
                    textWriter.WriteElementString("MessageDetail", customlog.MessageDetail);
                    textWriter.WriteElementString("FileName", customlog.FileName);
                    textWriter.WriteEndElement();
                    textWriter.WriteEndDocument();
                }
                else if (log.GetType().Equals(typeof(LogEntry)))
                {
                    //Write the error log entry as XML
                    XmlTextWriter textWriter = new XmlTextWriter(writer);
                    textWriter.Formatting = Formatting.Indented;
                    textWriter.Indentation = 2;
                    textWriter.WriteStartDocument(true);
                    textWriter.WriteStartElement("ErrorLogEntry");
                    // TimeStamp is read from the clock in UTC when the entry is formatted, not
                    // from the entry's own TimeStamp. The day and month names follow the current
                    // culture.
                    textWriter.WriteElementString("TimeStamp", DateTime.UtcNow.ToString("ddd, dd MMMM yyyy HH:mm:ss"));
                    textWriter.WriteStartElement("Error");
                    // CDATA keeps markup in the message unescaped. XmlTextWriter throws
                    // ArgumentException if the text contains "]]>".
                    textWriter.WriteCData(log.Message);
                    textWriter.WriteEndElement();
                    // The unboxing cast throws if PatchMessageId holds anything other than a Guid;
                    // a missing key or an empty Guid is written as an empty element, as is any
                    // other missing key below.
                    if (log.ExtendedProperties.ContainsKey("PatchMessageId") && log.ExtendedProperties["PatchMessageId"] != null && ((Guid)log.ExtendedProperties["PatchMessageId"]) != Guid.Empty)
                    {
                        textWriter.WriteElementString("PatchMessageId", ((Guid)log.ExtendedProperties["PatchMessageId"]).ToString());
                    }
                    else
                    {
                        textWriter.WriteElementString("PatchMessageId", "");
                    }
                    if (log.ExtendedProperties.ContainsKey("ClientSubsCode") && log.ExtendedProperties["ClientSubsCode"] != null)
                    {
                        // The (String) cast throws InvalidCastException if a non-string value was
                        // stored under this key; the same holds for Type, Details and StackTrace
                        // below.
                        textWriter.WriteElementString("ClientSubsCode", (String)log.ExtendedProperties["ClientSubsCode"]);
                    }
                    else
                    {
                        textWriter.WriteElementString("ClientSubsCode", "");
                    }
                    if (log.ExtendedProperties.ContainsKey("Type") && log.ExtendedProperties["Type"] != null)
                    {
                        textWriter.WriteElementString("Type", (String)log.ExtendedProperties["Type"]);
                    }
                    else
                    {
                        textWriter.WriteElementString("Type", "");
                    }
                    if (log.ExtendedProperties.ContainsKey("Details") && log.ExtendedProperties["Details"] != null)
                    {
                        textWriter.WriteElementString("Details", (String)log.ExtendedProperties["Details"]);
                    }
                    else
                    {
                        textWriter.WriteElementString("Details", "");
                    }
                    textWriter.WriteStartElement("StackTrace");
                    // Exception.StackTrace is null for an exception that was never thrown, and
                    // such an entry gets an empty CDATA section from the else branch.
                    if (log.ExtendedProperties.ContainsKey("StackTrace") && log.ExtendedProperties["StackTrace"] != null)
                    {
                        textWriter.WriteCData((String)log.ExtendedProperties["StackTrace"]);
                    }
                    else
                    {
                        textWriter.WriteCData("");
                    }
                    textWriter.WriteEndElement();
                    textWriter.WriteEndDocument();
                }
                // Returns everything after the first 56 characters, dropping the declaration
                // written above. For any other entry type nothing was written, so the string is
                // empty and Substring throws ArgumentOutOfRangeException.
                return writer.ToString().Substring(56);
            }
        }
    }
}
