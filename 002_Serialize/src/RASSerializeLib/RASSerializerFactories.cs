/*
 * Supports choosing which concrete type to build when deserializing polymorphic items. An
 * IdentifierExtractor wraps source data and asks an ISubTypeResolver for the identifier paths it
 * needs; the XML extractor reads the number found at each path and returns a type-to-number map.
 * Resolver subclasses can look values up in that map through GetValueFromDictionary, and bad or
 * missing keys become exceptions from the shared exception factory.
 */
namespace RASSerializeLib
{
    using RASSerializeLib.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;

    #region Subtype Resolvers
    public abstract class SubTypeResolver : ISubTypeResolver
    {
        private ISerializeExceptionFactory _exceptionFactory;

        #region ISubTypeResolver Implementation
        public Dictionary<Type, string> identifiers { get { return _identifiers; } set { _identifiers = value; } }

        public abstract ISerializable GetSubType(IIdentifierExtractor identifierExtractor);
        public abstract Dictionary<Type, string> GetXMLIdentifiers();
        public abstract Dictionary<Type, string> GetJsonIdentifiers();

        #endregion

        #region Internal Stuff
        /// <summary>
        /// Backs the identifiers property and starts as an empty dictionary, so it is non-null
        /// until something assigns null through the setter.
        /// </summary>
        internal Dictionary<Type, string> _identifiers = new Dictionary<Type, string>();
        #endregion

        #region Constructor

        public SubTypeResolver(ISerializeExceptionFactory exceptionFactory)
        {
            _exceptionFactory = exceptionFactory;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Returns the number stored for key; a null dictionary or key, or a key not present,
        /// throws from the exception factory instead of returning the default 0.
        /// </summary>
        protected uint GetValueFromDictionary(Dictionary<Type, uint> dictionary, Type key)
        {
            if (dictionary == null || key == null)
                throw this._exceptionFactory.GetParamsCannotBeNullException();

            uint retVal = 0;
            if (!dictionary.TryGetValue(key, out retVal))
                throw this._exceptionFactory.GetSerializationKeyWasNotFoundException(key.Name);

            return retVal;
        }

        #endregion
    }
    #endregion

    #region Identifier Extractors

    /// <summary>
    /// Base class for identifier extractors
    /// </summary>
    public abstract class IdentifierExtractor : IIdentifierExtractor
    {
        public IdentifierExtractor(object data)
        {
            this.data = data;
        }

        #region IIdentifierExtractor Implementation
        public object data { get; set; }

        public Dictionary<Type, uint> GetIdentifiers(ISubTypeResolver subTypeResolver)
        {
            return GetIdentifiersFromResolver(subTypeResolver);
        }
        #endregion

        #region Protected Methods
        protected abstract Dictionary<Type, uint> GetIdentifiersFromResolver(ISubTypeResolver subTypeResolver);
        #endregion
    }

    public class XMLIdentifierExtractor : IdentifierExtractor
    {
        private ISerializeExceptionFactory _exceptionFactory;
        /// <summary>
        /// The node is stored as object in the base class; GetIdentifiersFromResolver casts it back
        /// to XmlNode before querying it.
        /// </summary>
        public XMLIdentifierExtractor(XmlNode data, ISerializeExceptionFactory exceptionFactory) : base(data)
        {
            _exceptionFactory = exceptionFactory;
        }

        #region Protected Methods

        /// <summary>
        /// Each XPath from GetXMLIdentifiers is evaluated against the wrapped node and its text
        /// parsed as uint; a path matching no node or holding non-numeric text throws instead of
        /// being skipped.
        /// </summary>
        protected override Dictionary<Type, uint> GetIdentifiersFromResolver(ISubTypeResolver subTypeResolver)
        {
            // A null resolver or null data returns null rather than throwing.
            if (subTypeResolver == null || data == null)
                return null;

            // Get identifier keys from resolver
            var keys = subTypeResolver.GetXMLIdentifiers();

            // Allocate identifier return variable
            Dictionary<Type, uint> identifiers = new Dictionary<Type, uint>();

            // Run through identifier keys
            foreach (var pair in keys)
                // Add found identifier
                identifiers.Add(pair.Key, uint.Parse(((XmlNode)this.data).SelectSingleNode(pair.Value).InnerText, CultureInfo.CurrentCulture));

            // Reached only when the resolver supplied no identifier paths, because each path
            // either adds one entry or throws.
            if(identifiers == null || identifiers.Count <= 0)
                throw this._exceptionFactory.GetNoIdentifiersFoundInXmlException();

            return identifiers;
        }
        #endregion
    }
    #endregion
}
