/*
 * Holds the shortcut defaults for publishing at one site: a start path, three shortcut placement
 * flags and a replicate flag. One Serialize method maps them to short XML keys. It derives from
 * RASBaseGenericListObj and reports its own table id.
 */
using System.Xml;

using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
	#region public class PubShortcutDefaultSettings
	public class PubShortcutDefaultSettings : RASBaseGenericListObj
	{
        public uint SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }

        public string StartPath { get; internal set; }
        public bool CreateShortcutOnDesktop { get; internal set; }
		public bool CreateShortcutInStartFolder { get; internal set; }
		public bool CreateShortcutInStartUpFolder { get; internal set; }
		public bool ReplicateShortcutSettings { get; internal set; }

		internal override uint GetDBTableID()
		{
			return 38;
		}

		internal override string GetObjectTableDesc()
		{
			return "Publishing default Settings";
		}

		/// <summary>
		/// The flags map to "DesktopShrt", "StartShrt", "StartUpShrt" and "RepShortcut". Keep these
		/// key strings if properties are renamed.
		/// </summary>
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
            StartPath = RASSerialize.Property<string>(StartPath, bLoad, ref parentNode, "StartPath", true);
            CreateShortcutOnDesktop = RASSerialize.Property<bool>(CreateShortcutOnDesktop, bLoad, ref parentNode, "DesktopShrt", true);
			    CreateShortcutInStartFolder = RASSerialize.Property<bool>(CreateShortcutInStartFolder, bLoad, ref parentNode, "StartShrt", true);
			    CreateShortcutInStartUpFolder = RASSerialize.Property<bool>(CreateShortcutInStartUpFolder, bLoad, ref parentNode, "StartUpShrt", true);
			    ReplicateShortcutSettings = RASSerialize.Property<bool>(ReplicateShortcutSettings, bLoad, ref parentNode, "RepShortcut", true);
		}
	}
	#endregion public class PubShortcutDefaultSettings
}
