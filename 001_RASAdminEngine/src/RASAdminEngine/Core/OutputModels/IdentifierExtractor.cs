/*
 * Adapts the serializer library's identifier extraction to this engine's XML and JSON messages.
 * The result maps each candidate subtype to the numeric identifier read from the message. A
 * sub-type resolver names the types to look for. The XML variant hands the lookup to the library's
 * XML extractor through a nested wrapper, while the JSON variant parses the text and reads each
 * named field itself.
 */
namespace RASAdminEngine.Core.OutputModels
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Newtonsoft.Json.Linq;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.Services;
    using RASSerializeLib;
    using RASSerializeLib.Interfaces;

    /// <summary>
    /// Resolves the actual type of a serialized message.
    /// </summary>
    public abstract class IdentifierExtractor : RASSerializeLib.IdentifierExtractor
    {
        protected IdentifierExtractor(object data)
            : base(data)
        {
        }
    }

    public class XMLIdentifierExtractor : IdentifierExtractor
    {
        private readonly Wrapper _identifierExtractor;
        /// <summary>
        /// The data must be an XmlNode, or the cast in this constructor fails. Each extractor
        /// builds its own exception factory for the wrapped library instance.
        /// </summary>
        public XMLIdentifierExtractor(object data)
            : base(data)
        {
            ExceptionFactoryService exceptionFactory = new ExceptionFactoryService();
            _identifierExtractor = new Wrapper((System.Xml.XmlNode)data, exceptionFactory);
        }

        protected override Dictionary<Type, uint> GetIdentifiersFromResolver(ISubTypeResolver subTypeResolver)
        {
            return _identifierExtractor.GetIdentifiersFromResolver(subTypeResolver);
        }

        private class Wrapper : RASSerializeLib.XMLIdentifierExtractor
        {
            public Wrapper(System.Xml.XmlNode data, ISerializeExceptionFactory exceptionFactory) : base(data, exceptionFactory) { }
            /// <summary>
            /// Hides the protected base method with a public one. This lets the outer class call
            /// it, because the outer class does not derive from the library's XML extractor.
            /// </summary>
            public new Dictionary<Type, uint> GetIdentifiersFromResolver(ISubTypeResolver subTypeResolver)
            {
                return base.GetIdentifiersFromResolver(subTypeResolver);
            }
        }
    }
    public class JsonIdentifierExtractor : IdentifierExtractor
    {
        public JsonIdentifierExtractor(string data)
            : base(data)
        {
        }

        protected override Dictionary<Type, uint> GetIdentifiersFromResolver(ISubTypeResolver subTypeResolver)
        {
            // A missing resolver or missing message yields null, not an empty map.
            if (subTypeResolver == null || base.data == null)
            {
                return null;
            }

            Dictionary<Type, string> identifiers = subTypeResolver.GetJsonIdentifiers();
            Dictionary<Type, uint> identifierValues = new Dictionary<Type, uint>();

            JObject jsonObj = JObject.Parse((string)base.data);

            // Get the values for each identifier and insert into the dictionary
            foreach (KeyValuePair<Type, string> keyValuePair in identifiers)
            {
                // Each resolver entry pairs a type with a JSON field name, and the field's text is
                // parsed as a uint in the current culture. For example, an entry of TypeA to
                // "Type" with the message {"Type": 3} adds TypeA → 3.
                identifierValues.Add(keyValuePair.Key, uint.Parse(jsonObj[keyValuePair.Value].ToString(), CultureInfo.CurrentCulture));
            }

            // Check if found any identifiers
            if (identifierValues == null || identifierValues.Count == 0)
            {
                // An empty resolver map leaves nothing to return, so the JSON path throws instead.
                throw new RASSerializationException(ResourceName.IDS_NO_IDENTIFIERS_FOUND_IN_JSON);
            }

            return identifierValues;
        }
    }
}
