/*
 * One URL redirect rule that gets its priority from its base class, plus an enabled flag, a URL
 * pattern and a redirect action. Serialize handles the base part first and then the three fields
 * of its own.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	public class URLRedirectEntry : RASBaseObjWithPriority
	{
		#region Properties

		[FormatTableView((uint)TableViewProperties.URLRedirectEnabled, 6)]
		public bool Enabled { get; internal set; }

		[FormatTableView((uint)TableViewProperties.URLRedirectURL, 18)]
		public string URL { get; internal set; }

		[FormatTableView((uint)TableViewProperties.URLRedirectAction, 12)]
		public RedirectActionType Action { get; internal set; }

		#endregion

		#region Constructors

		public URLRedirectEntry() : base()
		{
		}

		/// <summary>
		/// Lets callers build a rule directly; the priority stays whatever the base constructor
		/// sets.
		/// </summary>
		public URLRedirectEntry(bool enabled, string url, RedirectActionType action) : base()
		{
			Enabled = enabled;
			URL = url;
			Action = action;
		}

		#endregion

		#region Override methods

		internal override string GetObjectTableDesc()
		{
			return "URL Redirect Entry";
		}

		internal override void LoadOverriddenSetings(IRemoteSettings session)
		{
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// Runs before the fields below so the base's elements are read or written on the same
			// node first.
			base.Serialize(bLoad, ref parentNode);
			Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled");
			URL = RASSerialize.Property(URL, bLoad, ref parentNode, "UrlPattern");
			Action = RASSerialize.Property(Action, bLoad, ref parentNode, "UrlRedirect");
		}

		#endregion
	}
}
