/*
 * Abstract base holding the size and multi-monitor fields of published desktops; subclasses fill
 * them in their per-site serialization and derive DesktopSize from them.
 */
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
	public abstract class PubDesktop : PubConnItem
	{
		internal bool UseAvailableArea { get; set; }
        public DesktopSize DesktopSize { get; internal set; }
        public uint Width { get; internal set; }
		public uint Height { get; internal set; }
		public AllowMultiMonitor AllowMultiMonitor { get; internal set; }

		internal override string GetObjectTableDesc()
		{
			return "Published Desktop";
		}
	}
}
