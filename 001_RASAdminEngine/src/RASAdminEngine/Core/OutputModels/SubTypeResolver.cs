namespace RASAdminEngine.Core.OutputModels
{
    using RASAdminEngine.Core.Services;
    using RASSerializeLib.Interfaces;

    /// <summary>
    /// SubTypeResolver.
    /// </summary>
    public abstract class SubTypeResolver : RASSerializeLib.SubTypeResolver
    {
        protected SubTypeResolver()
            : base(new ExceptionFactoryService())
        {
        }

        /// <summary>
        /// Sends the interface call to the typed overload. An extractor that is not a
        /// RASSerializeLib.IdentifierExtractor makes the cast throw InvalidCastException.
        /// </summary>
        public override ISerializable GetSubType(IIdentifierExtractor identifierExtractor)
        {
            return this.GetSubType((RASSerializeLib.IdentifierExtractor)identifierExtractor);
        }

        /// <summary>
        /// Gets the sub type.
        /// </summary>
        /// <param name="identifierExtractor">Identifier extractor.</param>
        /// <returns> The object of the resolved sub type.</returns>
        public abstract RASSerilazableObj GetSubType(RASSerializeLib.IdentifierExtractor identifierExtractor);
    }
}
