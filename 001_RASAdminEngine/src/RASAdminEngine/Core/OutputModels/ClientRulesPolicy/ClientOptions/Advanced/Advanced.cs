/*
 * Three client-policy option groups (printing, RemoteFX USB redirection and Windows client)
 * serialize the same way. Their Enabled flag is one bit of the shared PushFlg2 value on RootNode,
 * while their other settings are plain children of parentNode. Each Serialize is an internal
 * method with an extra node parameter rather than an override, so a caller must pass both the root
 * node and the group's settings node. Because all three share PushFlg2, each mask selects a
 * different bit: 0x800 is bit 11, 0x1000 is bit 12 and 0x20000 is bit 17.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions.Advanced
{
    public class ClientOptionsPrinting : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; }
        public bool PrintInstallFonts { get; internal set; }
        public bool PrintRawSupport { get; internal set; }
        public bool AllowEMFRasterization { get; internal set; }
        public bool PrintUseCache { get; internal set; }
        public bool PrintRefreshCache { get; internal set; }
        public bool DynamicPrinterRedir { get; internal set; }
        public bool PrintUseFontsCache { get; internal set; }
        /// <summary>
        /// RootNode carries the PushFlg2 flags, and parentNode carries the individual printing
        /// settings.
        /// </summary>
        internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
        {
            // Only bit 0x800 of PushFlg2 is tied to this Enabled value; the other bits belong to
            // other option groups.
            Enabled = RASSerialize.PropertyFlag(Enabled, bLoad, ref RootNode, "PushFlg2", 0x800);
            PrintInstallFonts = RASSerialize.Property(PrintInstallFonts, bLoad, ref parentNode, "PrintInstallFonts");
            PrintRawSupport = RASSerialize.Property(PrintRawSupport, bLoad, ref parentNode, "PrintRawSupport");
            AllowEMFRasterization = RASSerialize.Property(AllowEMFRasterization, bLoad, ref parentNode, "AllowEMFRasterization");
            PrintUseCache = RASSerialize.Property(PrintUseCache, bLoad, ref parentNode, "PrintUseCache");
            PrintRefreshCache = RASSerialize.Property(PrintRefreshCache, bLoad, ref parentNode, "PrintRefreshCache");
            DynamicPrinterRedir = RASSerialize.Property(DynamicPrinterRedir, bLoad, ref parentNode, "DynamicPrinterRedir");
            PrintUseFontsCache = RASSerialize.Property(PrintUseFontsCache, bLoad, ref parentNode, "PrintUseFontsCache");
        }
        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - Advanced - Printing";
        }
    }
    public class RemoteFxUsbRedirection : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; }
        public bool RemoteFXUSBRedir { get; internal set; }
        /// <summary>
        /// Enabled uses bit 0x20000 of PushFlg2 on RootNode, and RemoteFXUSBRedir is a child of
        /// parentNode.
        /// </summary>
        internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.PropertyFlag(Enabled, bLoad, ref RootNode, "PushFlg2", 0x20000);
            RemoteFXUSBRedir = RASSerialize.Property(RemoteFXUSBRedir, bLoad, ref parentNode, "RemoteFXUSBRedir");
        }
        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - Advanced - Remote FX USB Redirection";
        }
    }
    public class WindowsClient : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; }
        public bool Autohide { get; internal set; }
        public bool AutoLaunch { get; internal set; }
        /// <summary>
        /// Enabled uses bit 0x1000 of PushFlg2 on RootNode, and Autohide and AutoLaunch are
        /// children of parentNode.
        /// </summary>
        internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.PropertyFlag(Enabled, bLoad, ref RootNode, "PushFlg2", 0x1000);
            Autohide = RASSerialize.Property(Autohide, bLoad, ref parentNode, "Autohide");
            AutoLaunch = RASSerialize.Property(AutoLaunch, bLoad, ref parentNode, "AutoLaunch");
        }
        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - Advanced - Windows Client";
        }
    }
}
