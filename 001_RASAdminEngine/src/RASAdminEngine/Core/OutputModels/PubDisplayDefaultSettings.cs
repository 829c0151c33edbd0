/*
 * Holds the display defaults for publishing at one site and maps them to and from an XML node in a
 * single Serialize method, where bLoad picks the direction. SiteId reads and writes the inherited
 * m_SiteId. The size members stay internal, and DesktopSize is derived from them after each
 * serialization.
 */
using System.Xml;

using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
	#region public class PubDisplayDefaultSettings
	public class PubDisplayDefaultSettings : RASBaseGenericObj
    {
        public uint SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }

        public bool ReplicateDisplaySettings { get; internal set; }
        public bool WaitForPrinters { get; internal set; }
        public bool StartMaximized { get; internal set; }
        public bool StartFullscreen { get; internal set; }
        public uint WaitForPrintersTimeout { get; internal set; }
        public ColorDepth ColorDepth { get; internal set; }
        /// <summary>
        /// DesktopSize is not stored under a key of its own; it is recomputed from Width and Height
        /// at the end of Serialize.
        /// </summary>
        internal DesktopSize DesktopSize { get; set; }
		internal uint Height { get; set; }
        internal uint Width { get; set; }

		internal override string GetObjectTableDesc()
		{
			return "Publishing default Settings";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
            ReplicateDisplaySettings = RASSerialize.Property<bool>(ReplicateDisplaySettings, bLoad, ref parentNode, "RepDisplay", true);
			WaitForPrinters = RASSerialize.Property<bool>(WaitForPrinters, bLoad, ref parentNode, "WaitForPrinters", true);
            WaitForPrintersTimeout = RASSerialize.Property<uint>(WaitForPrintersTimeout, bLoad, ref parentNode, "WaitForPrintersTimeout", true);
            ColorDepth = RASSerialize.Property<ColorDepth>(ColorDepth, bLoad, ref parentNode, "Depth", true);
			StartMaximized = RASSerialize.Property<bool>(StartMaximized, bLoad, ref parentNode, "StartMaxForMobiles", true);
            StartFullscreen = RASSerialize.Property<bool>(StartFullscreen, bLoad, ref parentNode, "StartFullscreenForWYSE", true);
            Height = RASSerialize.Property<uint>(Height, bLoad, ref parentNode, "Height", true);
            Width = RASSerialize.Property<uint>(Width, bLoad, ref parentNode, "Width", true);
            // False is passed for the use-available-area flag because this object has no such
            // field. The size is derived only after Width and Height are serialized; moving this
            // line earlier would use stale values on load.
            DesktopSize = PubProcessHelper.TranslateToDesktopSize(Width, Height, false);
        }
	}
	#endregion public class PubDisplayDefaultSettings
}
