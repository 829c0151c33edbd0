/*
 * Default template version settings for a site, carrying only a list of tags. The site ID is
 * input-only and is not written by Serialize. The tags are read or written as a list under the
 * Tags element, and no overridden settings are loaded.
 */
using RASAdminEngine.Core.Attributes;
using System;
using System.Xml;
using RASSerializeLib.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using System.Collections.Generic;

namespace RASAdminEngine.Core.OutputModels
{
	public class TemplateVersionSettings : RASBaseGenericDefaultObj
	{
        #region InputOnly Properties

        /// <summary>
        /// Gets or sets the site identifier
        /// </summary>
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the Tags
        /// </summary>
        public List<Tag> Tags { get; internal set; }

        #endregion

        public TemplateVersionSettings()
        {
            // Starts with an empty list so that Serialize can fill it on load without a null
            // check.
            Tags = new List<Tag>();
        }

        internal override uint GetDefaultType()
        {
            return (uint)RASDefaultObject.TemplateVersion;
        }

        internal override string GetObjectTableDesc()
        {
            return "Template Version Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            RASSerialize.List(Tags, bLoad, ref parentNode, "Tags/item_0");
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }
    }
}
