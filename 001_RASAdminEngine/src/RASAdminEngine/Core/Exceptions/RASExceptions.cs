using System;

namespace RASAdminEngine.Core.Exceptions
{
    #region AuthenticationException
    /// <summary>
    /// Exception raised when credentials are wrong
    /// </summary>
    [Serializable]
    public class RASAuthenitcationException : RASException
    {
        /// <summary>
        /// Defaults to AdminEngine_AuthenticationError. The other overloads accept a different
        /// code.
        /// </summary>
        public RASAuthenitcationException(ResourceName exceptionResourceName, params object[] formatStrings)
            : base(ErrorCode.AdminEngine_AuthenticationError, exceptionResourceName, formatStrings)
        {
        }

        public RASAuthenitcationException(ErrorCode errorCode, ResourceName exceptionResourceName, params object[] formatStrings)
            : base(errorCode, exceptionResourceName, formatStrings)
        {
        }

        public RASAuthenitcationException(string message, ErrorCode errorCode = ErrorCode.AdminEngine_AuthenticationError) : base(message, errorCode)
        {
        }
    }
    #endregion

    #region InputValidation Exception
    /// <summary>
    /// Every constructor uses AdminEngine_InvalidArgument.
    /// </summary>
    [Serializable]
    public class RASInputModelValidationException : RASException
    {
        /// <summary>
        /// Custom handler exception
        /// </summary>
        /// <param name="exceptionResourceName">Resource name translation of the message being thrown. Ensure that this exists in the ResourceName.cs enum class</param>
        /// <param name="formatStrings">Format message for the string resource present as exceptionResourceName</param>
        public RASInputModelValidationException(ResourceName exceptionResourceName, params object[] formatStrings)
            : base(ErrorCode.AdminEngine_InvalidArgument, exceptionResourceName, formatStrings)
        {
        }

        public RASInputModelValidationException(string message) : base(message, ErrorCode.AdminEngine_InvalidArgument)
        {
        }
    }
    #endregion

    #region OperationException
    /// <summary>
    /// This exception is specifically for failed operations in general. 
    /// Any RAS or WMI operations thats failed, like join, copy etc.,
    /// Used to wrap Parser errors, AE errors or RAS returned failures in Operation contexts.
    /// </summary>
    [Serializable]
    public class RASOperationException : RASException
    {
        /// <summary>
        /// With no format arguments, the params array passed to the base is empty rather than null.
        /// </summary>
        public RASOperationException(ErrorCode errorcode, ResourceName exceptionResourceName) : base(errorcode, exceptionResourceName)
        {
        }

        /// <summary>
        /// Message is taken from the inner exception.
        /// </summary>
        public RASOperationException(ErrorCode errorcode, ResourceName exceptionResourceName, Exception e ) : base(errorcode, e, exceptionResourceName)
        {
        }


        /// <summary>
        /// The message becomes "text: inner message", with a null text replaced by "".
        /// </summary>
        public RASOperationException(string message, ErrorCode errorCode, Exception e)
            : base(message ?? "", errorCode, e)
        {
        }

        public RASOperationException(string message, ErrorCode errorCode = ErrorCode.AdminEngine_InvalidOperation) : base(message ?? "", errorCode)
        {
        }

        /// <summary>
        /// The raw value is cast to ErrorCode unchecked. A value with no named member is kept as
        /// the number.
        /// </summary>
        public RASOperationException(string message, uint errorCode) : base(message ?? "", (ErrorCode)errorCode)
        {
        }
    }

    [Serializable]
    /// <summary>
    /// This exception should be thrown when a fromatted (parameters support) message from an operation fails.
    /// </summary>
    public class RASOperationExceptionWithParams : RASException
    {
        /// <summary>
        /// Same arguments as the base constructor, with no fixed error code.
        /// </summary>
        public RASOperationExceptionWithParams(ErrorCode errorcode, ResourceName exceptionResourceName, params object[] formatStrings) : base(errorcode, exceptionResourceName, formatStrings)
        {
        }
    }
    #endregion
    #region SerializationException
    /// <summary>
    /// This exception is specifically for errors that occuring during deserialization/serialization stages of
    /// a call to AE, i.e. AEResult processing for a command failure or parsing live responses from AE.
    /// </summary>
    [Serializable]
    public class RASSerializationException : RASException
    {
        /// <summary>
        /// Defaults to true. Only the two constructors taking a flag change it.
        /// </summary>
        internal Boolean UseHandlerException { get; set; } = true;

        /// <summary>
        /// Defaults to AdminEngine_ParserError.
        /// </summary>
        public RASSerializationException(ResourceName exceptionResourceName, params object[] formatStrings)
        : base(ErrorCode.AdminEngine_ParserError, exceptionResourceName, formatStrings)
        {
        }

        public RASSerializationException(ErrorCode errorCode, ResourceName exceptionResourceName, params object[] formatStrings)
            : base(errorCode, exceptionResourceName, formatStrings)
        {
        }

        public RASSerializationException(string message) : base(message, ErrorCode.AdminEngine_ParserError)
        {
        }

        public RASSerializationException(string message, Boolean useHandlerException) : base(message, ErrorCode.AdminEngine_ParserError)
        {
            UseHandlerException = useHandlerException;
        }
        public RASSerializationException(Boolean useHandlerException, ResourceName exceptionResourceName, params object[] formatStrings)
            : base(ErrorCode.AdminEngine_ParserError, exceptionResourceName, formatStrings)
        {
            UseHandlerException = useHandlerException;
        }

        #region ISerializable implementation
        /// <summary>
        /// Adds nothing beyond the base state, so UseHandlerException is not written.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        #endregion
    }
    #endregion
    #region NotSupportedException
    /// <summary>
    /// This exception is to be thrown only in Directory Service assembly.
    /// </summary>
    [Serializable]
    public class RASNotSupportedException : RASException
    {
        /// <summary>
        /// Every constructor uses AdminEngine_InvalidOperation.
        /// </summary>
        public RASNotSupportedException(ResourceName exceptionResouceName, params object[] formatStrings)
            : base(ErrorCode.AdminEngine_InvalidOperation, exceptionResouceName, formatStrings)
        {
        }

        public RASNotSupportedException(string message) : base(message, ErrorCode.AdminEngine_InvalidOperation)
        {
        }
    }
    #endregion
    #region AttributeValidationException
    /// <summary>
    /// This exception is specifically for Attribute Validation and may be refactored to a reflection based exception handling 
    /// for servicing the model validation framework.
    /// This class should be internal, keeping it to public type for testing purposes
    /// </summary>
    [Serializable]
    public class RASAttributeValidationException : RASException
    {
        /// <summary>
        /// Every constructor uses AdminEngine_InvalidArgument.
        /// </summary>
        public RASAttributeValidationException(ResourceName exceptionResourceName, params object[] formatStrings)
            : base(ErrorCode.AdminEngine_InvalidArgument, exceptionResourceName, formatStrings)
        {
        }

        /// <summary>
        /// Message is taken from the inner exception.
        /// </summary>
        public RASAttributeValidationException(Exception inner, ResourceName exceptionResourceName, params object[] formatStrings)
            : base(ErrorCode.AdminEngine_InvalidArgument, inner, exceptionResourceName, formatStrings)
        {
        }

        public RASAttributeValidationException(string message) : base(message, ErrorCode.AdminEngine_InvalidArgument)
        {
        }

        public RASAttributeValidationException(string message, Exception inner) : base(message, ErrorCode.AdminEngine_InvalidArgument, inner)
        {
        }
    }
    #endregion
    #region AdminEngineException
    /// <summary>
    /// This exception is specifically for internal admin engine issues. They are for programmatic errors and exception code paths that are not 
    /// defined to be at the previous granularity or obviusoly not a RAS exception that the user needs to catch and handle in cmdlets or client code.
    /// </summary>
    [Serializable]
    public class RASAdminEngineException : RASException
    {
        /// <summary>
        /// Every constructor uses ErrorCode.AdminEngine.
        /// </summary>
        public RASAdminEngineException(ResourceName exceptionResourceName, params object[] formatStrings) : base(ErrorCode.AdminEngine, exceptionResourceName, formatStrings)
        {
        }

        public RASAdminEngineException(string message) : base(message, ErrorCode.AdminEngine)
        {
        }
    }
    #endregion
}
