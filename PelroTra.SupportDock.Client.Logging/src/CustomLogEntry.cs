using System;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace PelroTra.SupportDock.Client.Logging
{
    /// <summary>
    /// This class adds additional properties and derives from LogEntry class
    /// </summary>
    public class CustomLogEntry : LogEntry
    {
        /// <summary>
        /// Exact-type check in XmlLogFormatter means only this class, not subclasses, is written in
        /// the LogEntry layout.
        /// </summary>
        public string SubsCode { get; set; }
        public Guid PatchMessageId { get; set; }
        public string Action { get; set; }
        public string ErrorCode { get; set; }
        public string MessageDetail { get; set; }
        public string FileName { get; set; }
        public string ActionDate { get; set; }
    }
}
