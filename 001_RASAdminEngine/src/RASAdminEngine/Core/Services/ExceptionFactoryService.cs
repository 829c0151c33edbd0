/*
 * Supplies the exceptions that the serialization library raises through
 * ISerializeExceptionFactory, so failures inside it surface mostly as RAS exception types that
 * carry resource names for later localization. Only GetSerializationException returns a plain
 * SerializationException, with a fixed English message.
 */
using System;
using System.Runtime.Serialization;
using RASAdminEngine.Core.Exceptions;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.Services
{
    internal class ExceptionFactoryService : ISerializeExceptionFactory
    {
        public Exception GetInternalParameterFailureException()
        {
            return new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
        }

        public Exception GetNoIdentifiersFoundInXmlException()
        {
            return new RASSerializationException(ResourceName.IDS_NO_IDENTIFIERS_FOUND_IN_XML);
        }

        public Exception GetParamsCannotBeNullException()
        {
            // Uses the base RASException rather than a derived type, with the
            // AdminEngine_InvalidData code.
            return new RASException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PARAMS_CANNOT_BE_NULL);
        }

        public Exception GetSerializationException(string name)
        {
            return new SerializationException("Serialization failed to find key: " + name);
        }

        public Exception GetSerializationKeyWasNotFoundException(string name)
        {
            return new RASSerializationException(ResourceName.IDS_KEY_WAS_NOT_FOUND, name);
        }
    }
}
