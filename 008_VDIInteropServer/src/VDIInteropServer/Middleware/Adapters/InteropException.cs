using System;

namespace VDIInteropServer.Middleware.Adapters
{
    /// <summary>Represents a general interoperability exception.</summary>
    public class InteropException : Exception
    {
        /// <summary>
        /// The constructor is internal, so code outside this assembly can catch this exception but
        /// not create it.
        /// </summary>
        internal InteropException(string message) : base(message) { } // InteropException()
    } // class InteropException
} // namespace VDIInteropServer.Middleware.Adapters
