// Stand-in for Microsoft Enterprise Library's Exception Handling block, which the package
// registry here does not serve: the handler interface and the configuration type that the logging
// handler names. The host creates the handler and hands it exceptions.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    /// <summary>
    /// A handler that the exception-handling block hands each exception to.
    /// </summary>
    public interface IExceptionHandler
    {
        Exception HandleException(Exception exception, Guid handlingInstanceId);
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration
{
    /// <summary>
    /// Configuration data of a custom handler.
    /// </summary>
    public class CustomHandlerData
    {
    }
}
