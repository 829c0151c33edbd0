/*
 * A theme entry identified by the Theme table ID. It holds a name, description, activation, domain
 * override, group filters and a post-logon message, plus three nested settings objects for the
 * user portal, the Windows client and public IP detection. Serialize reads or writes the flat
 * fields and then hands the same node to each nested object. It also resolves the MFA and
 * work-area image IDs through links keyed by table, site and object ID. The footer operations
 * change the user portal's footer list in place and report missing or duplicate entries as
 * RASOperationException.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Themes;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	public class Theme: RASListObj
	{
		#region InputOutput Primary Key Properties

		[FormatTableView((uint)TableViewProperties.ThemeName, 18)]
		public string Name { get { return m_Name; } internal set { m_Name = value; } }

        #endregion

        #region InputOutput Properties

        [FormatTableView((uint)TableViewProperties.SiteId, 6)]
		public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

		public string Description { get; internal set; }

		[FormatTableView((uint)TableViewProperties.ThemeEnabled, 6)]
		public bool Enabled { get; internal set; }

        public bool OverrideAuthenticationDomain { get; internal set; }

        [FormatTableView((uint)TableViewProperties.ThemeDomain, 12)]
        public string Domain { get; internal set; }

		[FormatTableView((uint)TableViewProperties.ThemeGroupEnabled, 6)]
		public bool GroupEnabled { get; internal set; }

		public List<GroupFilter> GroupFilters { get; internal set; }

		public string PostLogonMessage { get; internal set; }

		public ThemeUserPortal UserPortal { get; internal set; }
		public ThemeWindowsClient WindowsClient { get; internal set; }
		public ThemeClientPublicIPDetection ClientPublicIPDetection { get; internal set; }
        public uint MFAId { get; internal set; }
        public bool AllowTunneling { get; internal set; }

        #endregion

        #region Constructors

        public Theme() : base()
		{
			// Every nested object is created here because Serialize calls into them without null
			// checks.
			GroupFilters = new List<GroupFilter>();
			UserPortal = new ThemeUserPortal();
			WindowsClient = new ThemeWindowsClient();
			ClientPublicIPDetection = new ThemeClientPublicIPDetection();
		}

        #endregion

        #region Override methods

        internal override uint GetDBTableID()
		{
			return (uint)RASObject.Theme;
		}

		internal override string GetObjectTableDesc()
		{
			return "RAS Theme";
		}

		internal override void LoadOverriddenSetings(IRemoteSettings session)
		{
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			Name = RASSerialize.Property(Name, bLoad, ref parentNode, "UIName");
			Description = RASSerialize.Property(Description, bLoad, ref parentNode, "Description");
			// Name and description are handled before this check. The rest needs a named node and
			// a non-null filter list; otherwise the whole call fails with an invalid-data error.
			if (GroupFilters != null && parentNode != null && !string.IsNullOrEmpty(parentNode.Name))
			{
				Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled");
                OverrideAuthenticationDomain = RASSerialize.Property(OverrideAuthenticationDomain, bLoad, ref parentNode, "OverrideDomainSettings");
                Domain = RASSerialize.Property(Domain, bLoad, ref parentNode, "Domain");
                GroupEnabled = RASSerialize.Property(GroupEnabled, bLoad, ref parentNode, "GroupEnabled");
				// Group filter items are addressed starting at the GroupList/item_0000 path.
				RASSerialize.List(GroupFilters, bLoad, ref parentNode, "GroupList/item_0000", 1);
				PostLogonMessage = RASSerialize.Property(PostLogonMessage, bLoad, ref parentNode, "MsgPostLogon");
				UserPortal.Serialize(bLoad, ref parentNode);
				WindowsClient.Serialize(bLoad, ref parentNode);
				ClientPublicIPDetection.Serialize(bLoad, ref parentNode);

                // The link set is chosen by this theme's table ID, m_SiteId and m_Id. Inside the
                // callback, MFAId and the work-area image ID are each mapped to the link of their
                // own type.
                new LinksList(bLoad, ref parentNode, GetDBTableID(), m_SiteId, m_Id, links =>
                {
                    MFAId = links.Serialize(MFAId, RASLinksObject.ThemeToMFA);
                    UserPortal.Color.CustomWorkAreaImageId = links.Serialize(UserPortal.Color.CustomWorkAreaImageId, RASLinksObject.ThemeToImage);
                });

                AllowTunneling = RASSerialize.Property(AllowTunneling, bLoad, ref parentNode, "AllowTunneling");
            }
            else
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }
        }

        #endregion

        #region Custom Operations

        /// <summary>
        /// Builds a footer from the three values and removes the matching entry, throwing an
        /// object-not-found error when nothing matches.
        /// </summary>
        internal void TryRemoveFooter(string url, string text, string tooltip)
		{
			FooterURL footerToRemove = new FooterURL()
			{
				URL = url,
				Text = text,
				Tooltip = tooltip
			};

			RemoveFooter(footerToRemove);
		}

		private void RemoveFooter(FooterURL footerToRemove)
		{
			// List.Remove finds the entry through FooterURL's Equals, so matching depends on that
			// comparison; only the first match is removed.
			bool wasRemoved = UserPortal.Url.FooterURLs.Remove(footerToRemove);

			if (!wasRemoved)
			{
				throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FOOTER_DOES_NOT_EXIST);
			}
		}

		internal void TryAddFooter(string url, string text, string tooltip)
		{
            FooterURL footerToAdd = new FooterURL()
			{
				URL = url,
				Text = text,
				Tooltip = tooltip
			};

			AddFooter(footerToAdd);
		}

		private void AddFooter(FooterURL footerToAdd)
		{
			// Checking first keeps the list free of duplicates. Adding an equal footer a second
			// time throws a resource-exists error and leaves the list unchanged.
			ValidateFooterIsUnique(footerToAdd);
			UserPortal.Url.FooterURLs.Add(footerToAdd);
		}

		private void ValidateFooterIsUnique(FooterURL footer)
		{
			if (UserPortal.Url.FooterURLs.Contains(footer))
			{
				throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_FOOTER_ALREADY_IN_LIST);
			}
		}
        #endregion
    }

}
