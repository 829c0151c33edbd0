/*
 * Holds one footer link entry, made up of an address, display text and a tooltip. Serialize maps
 * each field to its own XML element, in either direction. Only the link and the text carry
 * table-view columns.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	public class FooterURL : RASBaseGenericObj
	{
		[FormatTableView((uint)TableViewProperties.FooterURL, 24)]
		public string URL { get; internal set; }

		[FormatTableView((uint)TableViewProperties.FooterText, 24)]
		public string Text { get; internal set; }

		public string Tooltip { get; internal set; }

		internal override string GetObjectTableDesc()
		{
			return "RAS Footer URL";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			URL = RASSerialize.Property(URL, bLoad, ref parentNode, "FtrLink");
			Text = RASSerialize.Property(Text, bLoad, ref parentNode, "FtrText");
			Tooltip = RASSerialize.Property(Tooltip, bLoad, ref parentNode, "FtrTooltip");
		}
	}
}
