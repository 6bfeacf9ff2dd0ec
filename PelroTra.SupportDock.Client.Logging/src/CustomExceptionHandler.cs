using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections.Specialized;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;


namespace PelroTra.SupportDock.Client.Logging
{
    /// <summary>
    /// This class is used to handle the Custom Exception
    /// </summary>
    [ConfigurationElementType(typeof(CustomHandlerData))]
    public class CustomExceptionHandler : IExceptionHandler
    {
        /// <summary>
        /// Constructor calls. do nothing to ignore the warning
        /// </summary>
        /// <param name="ignore">This param can be anything</param>
        public CustomExceptionHandler(NameValueCollection ignore)
        {
            //do nothing
        }


        /// <summary>
        /// This method is used to call the logger method for logging the exceptions
        /// </summary>
        /// <param name="exception">Exception object to be logged</param>
        /// <param name="correlationID">GUID</param>
        /// <returns>Returns the Exception object for exception handling</returns>
        public Exception HandleException(Exception exception, Guid correlationID)
        {
            Dictionary<string, object> customProperties = null;
            LogEntry loggingEntry = null;

            try
            {
                customProperties = new Dictionary<string, object>();
                loggingEntry = new LogEntry();

                // CustomException and its subclasses keep their extra fields.
                if (exception is CustomException)
                {
                    CustomException customexception = (CustomException)exception;
                    loggingEntry.Severity = TraceEventType.Error;
                    if (customexception.InnerException != null)
                    {
                        // The logged message comes from the inner exception when there is one,
                        // else from the CustomException itself.
                        loggingEntry.Message = customexception.InnerException.Message;
                    }
                    else
                    {
                        loggingEntry.Message = customexception.Message;
                    }
                    // Only Type "Error" is also sent to the ExceptionHandling category; the
                    // comparison is case-sensitive.
                    if (customexception.Type == "Error")
                    {
                        loggingEntry.Categories.Add("ExceptionHandling"); loggingEntry.Categories.Add("File");
                    }
                    else
                    {
                        loggingEntry.Categories.Add("File");
                    }
                    // Keys must match the ones XmlLogFormatter reads, and each key is added once,
                    // since Dictionary.Add throws on duplicates.
                    loggingEntry.ExtendedProperties = customProperties;
                    loggingEntry.ExtendedProperties.Add("ClientSubsCode", customexception.ClientSubsCode);
                    // Stored as a boxed Guid because the formatter unboxes it as one.
                    loggingEntry.ExtendedProperties.Add("PatchMessageId", customexception.PatchMessageId);
                    loggingEntry.ExtendedProperties.Add("Type", customexception.Type);
                    loggingEntry.ExtendedProperties.Add("Details", customexception.Details);
                    if (customexception.InnerException != null)
                    {
                        loggingEntry.ExtendedProperties.Add("StackTrace", customexception.InnerException.StackTrace);
                    }
                    else
                    {
                        loggingEntry.ExtendedProperties.Add("StackTrace", customexception.StackTrace);
                    }
                    Logger.Write(loggingEntry);
                }
                else
                {
                    loggingEntry.Severity = TraceEventType.Error;
                    loggingEntry.Message = exception.Message;
                    loggingEntry.Categories.Add("File");
                    loggingEntry.ExtendedProperties = customProperties;
                    loggingEntry.ExtendedProperties.Add("ClientSubsCode", "");
                    // Guid.Empty makes the formatter write an empty PatchMessageId element.
                    loggingEntry.ExtendedProperties.Add("PatchMessageId", Guid.Empty);
                    loggingEntry.ExtendedProperties.Add("Type", "");
                    loggingEntry.ExtendedProperties.Add("Details", "");
                    loggingEntry.ExtendedProperties.Add("StackTrace", exception.StackTrace);
                    Logger.Write(loggingEntry);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                //No Operation
            }
            catch (Exception)
            {
                //Log initialization issue: In EPA 4.2 throwing exception from Handle exception does not work
                //we dont want to stop regardless of exception configuration options
            }
            finally
            {
                customProperties = null;
                loggingEntry = null;
            }
            // The original exception is always returned unchanged, so the configured post-handling
            // action decides whether it is rethrown.
            return exception;
        }
    }
}
