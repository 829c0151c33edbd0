/*
 * Holds provider settings that have no public surface and round-trips them through one Serialize
 * method. The bLoad flag decides whether each Property call reads a value from the XML node or
 * writes it there. Every property is internal, and each is paired with its key in a single call,
 * so the same key serves both load and store. Each call passes false as its last argument, the
 * same flag that other Property calls in these providers pass by name as failOnError.
 */
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    internal class ServerHiddenProperties : RASBaseGenericObj
    {
        #region Hidden Properties

        internal uint MaxSessions { get; set; }

        internal uint PortRDP { get; set; }

        internal uint PrinterDriverAllowMode { get; set; }

        internal uint ProhibitDesktop { get; set; }

        /// <summary>
        /// Kept as one plain string; Serialize neither splits nor checks its content.
        /// </summary>
        internal string ProhibitDesktopLst { get; set; }

        internal uint ShellVersion { get; set; }

        internal bool UseDefProhibitSett { get; set; }

        internal string UserProfileDiskLocation { get; set; }

        internal uint UserProfileDiskMaxSize { get; set; }

        /// <summary>
        /// Held as raw text; nothing here parses it as XML before it is stored or after it is
        /// loaded.
        /// </summary>
        internal string UserProfileDiskPolicyXml { get; set; }

        internal bool UserProfileDisksEnabled { get; set; }

        internal bool PrintingEnabled { get; set; }

        internal bool ScanningEnabled { get; set; }

        internal bool WIAEnabled { get; set; }

        internal bool UseRemoteApps { get; set; }

        internal uint InitialHosts { get; set; }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets the string for table output.
        /// </summary>
        /// <returns>the description of the object.</returns>
        internal override string GetObjectTableDesc()
        {
            // Returns a fixed label, unlike the NoTableDesc() result that other provider child
            // objects in this folder return.
            return "RAS Provider - Hidden";
        }


        /// <summary>
        /// Serialization.
        /// </summary>
        /// <param name="bLoad">true if loading, false if storing.</param>
        /// <param name="parentNode">parent XML node.</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Load and store run this same list of calls in the same order. Adding a hidden
            // setting therefore takes a new property and one new line here; a property left out of
            // this list is neither read nor written.
            MaxSessions = Property(MaxSessions, bLoad, ref parentNode, RDPServerProviderSettings.MaxSessions, false);
            PortRDP = Property(PortRDP, bLoad, ref parentNode, RDPServerProviderSettings.PortRDP, false);
            PrinterDriverAllowMode = Property(PrinterDriverAllowMode, bLoad, ref parentNode, RDPServerProviderSettings.PrinterDriverAllowMode, false);
            ProhibitDesktop = Property(ProhibitDesktop, bLoad, ref parentNode, RDPServerProviderSettings.ProhibitDesktop, false);
            ProhibitDesktopLst = Property(ProhibitDesktopLst, bLoad, ref parentNode, RDPServerProviderSettings.ProhibitDesktopLst, false);
            ShellVersion = Property(ShellVersion, bLoad, ref parentNode, RDPServerProviderSettings.ShellVersion, false);
            UseDefProhibitSett = Property(UseDefProhibitSett, bLoad, ref parentNode, RDPServerProviderSettings.UseDefProhibitSett, false);
            UserProfileDiskLocation = Property(UserProfileDiskLocation, bLoad, ref parentNode, RDPServerProviderSettings.UserProfileDiskLocation, false);
            UserProfileDiskMaxSize = Property(UserProfileDiskMaxSize, bLoad, ref parentNode, RDPServerProviderSettings.UserProfileDiskMaxSize, false);
            UserProfileDiskPolicyXml = Property(UserProfileDiskPolicyXml, bLoad, ref parentNode, RDPServerProviderSettings.UserProfileDiskPolicyXml, false);
            UserProfileDisksEnabled = Property(UserProfileDisksEnabled, bLoad, ref parentNode, RDPServerProviderSettings.UserProfileDisksEnabled, false);
            PrintingEnabled = Property(PrintingEnabled, bLoad, ref parentNode, RDPServerProviderSettings.PrintingEnabled, false);
            ScanningEnabled = Property(ScanningEnabled, bLoad, ref parentNode, RDPServerProviderSettings.ScanningEnabled, false);
            WIAEnabled = Property(WIAEnabled, bLoad, ref parentNode, "WiaEnabled ", false);
            UseRemoteApps = Property(UseRemoteApps, bLoad, ref parentNode, RDPServerProviderSettings.UseRemoteApps, false);
            InitialHosts = Property(InitialHosts, bLoad, ref parentNode, RDPServerProviderSettings.InitialHosts, false);
        }
        #endregion
    }
}
