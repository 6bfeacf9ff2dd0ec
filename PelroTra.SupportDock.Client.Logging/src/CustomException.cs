using System;

namespace PelroTra.SupportDock.Client.Logging
{

    /// <summary>
    /// Base type for the client's failures. It carries the message id, subscription code, error
    /// type and details alongside the usual message.
    /// </summary>
    [Serializable]
    public class CustomException : ApplicationException
    {
        // Inner Exception for the Current Type.
        private Exception m_innerException;

        /// <summary>
        /// These fields are not written by Exception's ISerializable data, and the serialization
        /// constructor does not read them. After a round trip they are null and the id is
        /// Guid.Empty.
        /// </summary>
        private string m_clientSubsCode;
        private string m_type;
        private string m_details;
        /// <summary>
        /// Id of the message being handled when the failure happened.
        /// </summary>
        private Guid m_patchMessageId;


        /// <summary>
        /// Initializes a new instance of the <see cref="CustomException"/> class.
        /// </summary>
        public CustomException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomException"/> class with the exception's
        /// message.
        /// </summary>
        /// <param name="message">The exception's message.</param>
        public CustomException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomException"/> class with the exception's 
        /// message and possibly the innerException.
        /// </summary>
        /// <param name="message">The exception's message.</param>
        /// <param name="exception">The inner exception.</param>
        public CustomException(string message, Exception exception)
            : base(message, exception)
        {
            this.m_innerException = exception;
        }

        /// <summary>
        /// The details become the Message and the cause the base InnerException as well, so code
        /// that holds the object as Exception sees both.
        /// </summary>
        public CustomException(Guid patchMessageId, string clientSubsCode,  string type, string details, Exception inner_exception)
            : base(details, inner_exception)
        {
            this.m_innerException = inner_exception;
            this.m_clientSubsCode = clientSubsCode;
            this.m_patchMessageId = patchMessageId;
            this.m_type = type;
            this.m_details = details;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomException"/> class using serialized data.
        /// </summary>
        /// <param name="info">The serialized object data about the exception being thrown</param>
        /// <param name="context">The contextual information about the source or destination</param>
        protected CustomException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }


        /// <summary>
        /// Hides Exception.InnerException rather than overriding it. Code that holds the object as
        /// Exception reads the base property instead, which the constructors set to the same cause.
        /// </summary>
        public Exception InnerException
        {
            get { return m_innerException; }
            set { m_innerException = value; }
        }

        public string ClientSubsCode
        {
            get { return m_clientSubsCode; }
            set { m_clientSubsCode = value; }
        }

        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public string Details
        {
            get { return m_details; }
            set { m_details = value; }
        }

        /// <summary>
        /// Guid.Empty unless set through the five-argument constructor or this setter.
        /// </summary>
        public Guid PatchMessageId
        {
            get { return m_patchMessageId; }
            set { m_patchMessageId = value; }
        }
    }

    /// <summary>
    /// Adds no state of its own. The type alone marks a failure while executing a command, so
    /// handlers can tell it apart from the other kinds.
    /// </summary>
    [Serializable]
    public class CommandExecutionException : CustomException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandExecutionException"/> class.
        /// </summary>
        public CommandExecutionException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandExecutionException"/> class with the exception's
        /// message.
        /// </summary>
        /// <param name="message">The exception's message.</param>
        public CommandExecutionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandExecutionException"/> class with the exception's 
        /// message and possibly the innerException.
        /// </summary>
        /// <param name="message">The exception's message.</param>
        /// <param name="exception">The inner exception.</param>
        public CommandExecutionException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Forwards unchanged, so the base rules apply.
        /// </summary>
        public CommandExecutionException(Guid patchMessageId, string clientSubsCode, string type, string details, Exception inner_exception)
            : base(patchMessageId, clientSubsCode, type, details, inner_exception)
        {
        }



        /// <summary>
        /// Initializes a new instance of the <see cref="CommandExecutionException"/> class using serialized data.
        /// </summary>
        /// <param name="info">The serialized object data about the exception being thrown</param>
        /// <param name="context">The contextual information about the source or destination</param>
        protected CommandExecutionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Adds no state of its own. The type alone marks a failure while downloading a file.
    /// </summary>
    [Serializable]
    public class FileDownloadException : CustomException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileDownloadException"/> class.
        /// </summary>
        public FileDownloadException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileDownloadException"/> class with the exception's
        /// message.
        /// </summary>
        /// <param name="message">The exception's message.</param>
        public FileDownloadException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileDownloadException"/> class with the exception's 
        /// message and possibly the innerException.
        /// </summary>
        /// <param name="message">The exception's message.</param>
        /// <param name="exception">The inner exception.</param>
        public FileDownloadException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Same forwarding and the same rules as the base five-argument constructor.
        /// </summary>
        public FileDownloadException(Guid patchMessageId, string clientSubsCode, string type, string details, Exception inner_exception)
            : base(patchMessageId, clientSubsCode, type, details, inner_exception)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileDownloadException"/> class using serialized data.
        /// </summary>
        /// <param name="info">The serialized object data about the exception being thrown</param>
        /// <param name="context">The contextual information about the source or destination</param>
        protected FileDownloadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        { }
    }


    /// <summary>
    /// Adds no state of its own. The type alone marks a failure while fetching messages.
    /// </summary>
    [Serializable]
    public class MessageFetchException : CustomException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageFetchException"/> class.
        /// </summary>
        public MessageFetchException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageFetchException"/> class with the exception's
        /// message.
        /// </summary>
        /// <param name="message">The exception's message.</param>
        public MessageFetchException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageFetchException"/> class with the exception's 
        /// message and possibly the innerException.
        /// </summary>
        /// <param name="message">The exception's message.</param>
        /// <param name="exception">The inner exception.</param>
        public MessageFetchException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Same forwarding and the same rules as the base five-argument constructor.
        /// </summary>
        public MessageFetchException(Guid patchMessageId, string clientSubsCode, string type, string details, Exception inner_exception)
            : base(patchMessageId, clientSubsCode, type, details, inner_exception)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageFetchException"/> class using serialized data.
        /// </summary>
        /// <param name="info">The serialized object data about the exception being thrown</param>
        /// <param name="context">The contextual information about the source or destination</param>
        protected MessageFetchException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
