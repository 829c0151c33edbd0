namespace RASAdminEngine.Core.OutputModels
{
    using System;
    using System.Xml;
    using RASAdminEngine.Core.Services;

    /// <summary>
    /// Row from RASAccountLanguages Database Table.
    /// </summary>
    public class RASCurrentLanguage : RASBaseGenericListObj
    {
        /// <summary>
        /// Gets or sets current language.
        /// </summary>
        /// <value>Current language.</value>
        public Language CurrentLanguage { get; internal set; }

        /// <summary>
        /// Always reports zero as the table id; this row type is told apart by the description
        /// returned below.
        /// </summary>
        internal override uint GetDBTableID()
        {
            return 0;
        }

        /// <summary>
        /// GetObjectTableDesc.
        /// </summary>
        /// <returns>table description.</returns>
        internal override string GetObjectTableDesc()
        {
            return "RASCurrentLocale";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            throw new NotImplementedException();
        }
    }
}
