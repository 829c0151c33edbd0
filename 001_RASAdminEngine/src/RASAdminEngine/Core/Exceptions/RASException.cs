using RASAdminEngine.Core.OutputModels;
using System;

namespace RASAdminEngine.Core.Exceptions
{
    /// <summary>
    /// This excpetion class is the base of all other RAS exceptions
    /// </summary>
    [Serializable]
    public class RASException : Exception
    {
        public object[] FormatParameters { get; private set; }

        public ErrorCode ErrorCode
        {
            get;
            internal set;
        }

        /// <summary>
        /// The string if present, will used in the format method as the exception message.
        /// </summary>
        public ResourceName ExceptionResourceName { get; internal set; } = ResourceName.IDS_UNLOCALIZED_EXCEPTION;

        // Custom RAS Exceptions
        #region Constructors 
        public RASException(string message) : base(message ?? "")
        {            
        }

        /// <summary>
        /// Chains through the string constructor, so a null message also becomes "".
        /// </summary>
        public RASException(string message, ErrorCode errorCode) : this(message ?? "")
        {
            ErrorCode = errorCode;
        }


        /// <summary>
        /// No message is passed to Exception, so Message is the framework default. The text is
        /// meant to come from ExceptionResourceName and FormatParameters.
        /// </summary>
        public RASException(ErrorCode errorCode, ResourceName exceptionResourceName, params object[] formatStrings)
        {
            FormatParameters = formatStrings;
            ExceptionResourceName = exceptionResourceName;
            ErrorCode = errorCode;
        }

        /// <summary>
        /// ErrorCode stays at the enum's default value.
        /// </summary>
        public RASException(ResourceName exceptionResourceName)
        {
            ExceptionResourceName = exceptionResourceName;
        }

        /// <summary>
        /// This code is specifically for wrapping exceptions from MS API so that the error will get back to the powershell module
        /// as one of our RAS exceptions. The purpose is to give the client the choice to inspect the original exception for error handling
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="exception"></param>
        /// <param name="exceptionResourceName"></param>
        /// <param name="formatStrings"></param>
        public RASException(ErrorCode errorCode, System.Exception exception, ResourceName exceptionResourceName, params object[] formatStrings)
            : base(exception == null ? null : exception.Message, exception)
        {
            FormatParameters = formatStrings;
            ExceptionResourceName = exceptionResourceName;
            ErrorCode = errorCode;
        }

        /// <summary>
        /// With a null inner exception the message becomes the text followed by ": ", because
        /// concatenating null adds nothing.
        /// </summary>
        public RASException(string message, ErrorCode errorCode, Exception exception)
            : base(message + ": " + (exception == null ? null : exception.Message), exception)
        {
            ErrorCode = errorCode;
        }
        #endregion

        #region ISerializable implementation
        /// <summary>
        /// Adds nothing beyond the base state. ErrorCode, ExceptionResourceName and
        /// FormatParameters are not written.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        #endregion
    }
}
