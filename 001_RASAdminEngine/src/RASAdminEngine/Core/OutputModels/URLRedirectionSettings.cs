/*
 * Site-wide URL redirection defaults: a default action, a replicate flag and an ordered rule list.
 * The rules live in a RuleCollection. URLs exposes that collection's list directly, so changes
 * made through URLs are what the collection serializes.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;
using RASSerializeLib.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using System.Collections.Generic;

namespace RASAdminEngine.Core.OutputModels
{
	public class URLRedirectionSettings : RASBaseGenericDefaultObj
	{
		#region Custom Properties

		public uint SiteId
		{
			get { return m_SiteId; }
			internal set { m_SiteId = value; }
		}

		public RedirectActionType DefaultAction { get; internal set; }

		public bool Replicate { get; internal set; }

        public List<URLRedirectEntry> URLs
        {
			get { return m_RuleCollection.Rules; }
            // Assigning replaces the collection's list rather than copying items into it.
            internal set { m_RuleCollection.Rules = value; }
        }

        internal RuleCollection<URLRedirectEntry> m_RuleCollection { get; set; }

        #endregion

        public URLRedirectionSettings() : base()
		{
			// Created up front because URLs reads through it and would fail on null.
			m_RuleCollection = new RuleCollection<URLRedirectEntry>();
		}

		internal override uint GetDefaultType()
		{
            return (uint)RASDefaultObject.URLRedirection;
		}

		internal override string GetObjectTableDesc()
		{
			return "URL Redirection Settings";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			DefaultAction = RASSerialize.Property(DefaultAction, bLoad, ref parentNode, "UrlDefRedirect");
			Replicate = RASSerialize.Property(Replicate, bLoad, ref parentNode, "Replicate");
			// The collection serializes its rules into the same parent node, after the two scalar
			// fields.
			m_RuleCollection.Serialize(bLoad, ref parentNode);
		}

		internal override void LoadOverriddenSetings(IRemoteSettings session)
		{
		}
	}
}
