/*
 * Holds a flat set of internal host pool default values, each mapped by Serialize onto one XML
 * element. Several element names, such as UseDefUPDSett, UseDefPrintSett, UseDefAppPackageSett,
 * IsVDIActSettingsInherited and InheritMainenanceSchedule, are the same names
 * AVDHostPool.Serialize uses for its inherit flags. The class is internal and exposes nothing
 * publicly.
 */
using System.Xml;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    class AVDInternalDefaultSettings : RASBaseGenericObj
    {
        /// <summary>
        /// The XML names come from the string literals in Serialize, not from these property names,
        /// so renaming a property leaves the XML unchanged.
        /// </summary>
        internal bool InheritMainenanceSchedule { get; set; }
        internal uint MaxSessions { get; set; }
        internal uint PortRDP { get; set; }
        internal bool PrinterDriverAllowMode { get; set; }
        internal bool PrintingEnabled { get; set; }
        internal bool ProhibitDesktop { get; set; }
        internal bool ScanningEnabled { get; set; }

        /// <summary>
        /// These flags mirror the host pool inherit flags; this class only stores them and applies
        /// none of them.
        /// </summary>
        internal bool UseDefAppPackageSett { get; set; }
        internal bool UseDefPrintSett { get; set; }
        internal bool UseDefProhibitSett { get; set; }
        internal bool UseRemoteApps { get; set; }
        internal uint UserProfileDiskMaxSize { get; set; }
        /// <summary>
        /// Kept as a raw string; nothing here parses the XML it contains.
        /// </summary>
        internal string UserProfileDiskPolicyXml { get; set; }
        internal bool UserProfileDisksEnabled { get; set; }
        internal bool WiaEnabled { get; set; }
        /// <summary>
        /// Kept as a single string; no splitting into entries happens here.
        /// </summary>
        internal string ProhibitDesktopLst { get; set; }

        internal bool UseDefUPDSett { get; set; }
        internal uint FailTime { get; set; }
        internal bool IsVDIActSettingsInherited { get; set; }
        internal bool IsVDIGenSettingsInherited { get; set; }
        internal bool PersTime { get; set; }
        internal bool VDISessionResetTimeout { get; set; }
        internal string UserProfileDiskLocation { get; set; }

        /// <summary>
        /// Each property is passed through RASSerialize.Property on the same node, and the result
        /// is assigned back to it. InheritMainenanceSchedule, FailTime, IsVDIActSettingsInherited,
        /// IsVDIGenSettingsInherited, PersTime and VDISessionResetTimeout omit the trailing true
        /// that every other call passes. AVDHostPool passes IsVDIActSettingsInherited the same way.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            InheritMainenanceSchedule = RASSerialize.Property(InheritMainenanceSchedule, bLoad, ref parentNode, "InheritMainenanceSchedule");
            MaxSessions = RASSerialize.Property(MaxSessions, bLoad, ref parentNode, "MaxSessions", true);
            PortRDP = RASSerialize.Property(PortRDP, bLoad, ref parentNode, "PortRDP", true);
            PrinterDriverAllowMode = RASSerialize.Property(PrinterDriverAllowMode, bLoad, ref parentNode, "PrinterDriverAllowMode", true);
            PrintingEnabled = RASSerialize.Property(PrintingEnabled, bLoad, ref parentNode, "PrintingEnabled", true);
            ProhibitDesktop = RASSerialize.Property(ProhibitDesktop, bLoad, ref parentNode, "ProhibitDesktop", true);
            ScanningEnabled = RASSerialize.Property(ScanningEnabled, bLoad, ref parentNode, "ScanningEnabled", true);
            UseDefAppPackageSett = RASSerialize.Property(UseDefAppPackageSett, bLoad, ref parentNode, "UseDefAppPackageSett", true);
            UseDefPrintSett = RASSerialize.Property(UseDefPrintSett, bLoad, ref parentNode, "UseDefPrintSett", true);
            UseDefProhibitSett = RASSerialize.Property(UseDefProhibitSett, bLoad, ref parentNode, "UseDefProhibitSett", true);
            UseRemoteApps = RASSerialize.Property(UseRemoteApps, bLoad, ref parentNode, "UseRemoteApps", true);
            UserProfileDiskMaxSize = RASSerialize.Property(UserProfileDiskMaxSize, bLoad, ref parentNode, "UserProfileDiskMaxSize", true);
            UserProfileDiskPolicyXml = RASSerialize.Property(UserProfileDiskPolicyXml, bLoad, ref parentNode, "UserProfileDiskPolicyXml", true);
            UserProfileDisksEnabled = RASSerialize.Property(UserProfileDisksEnabled, bLoad, ref parentNode, "UserProfileDisksEnabled", true);
            WiaEnabled = RASSerialize.Property(WiaEnabled, bLoad, ref parentNode, "WiaEnabled", true);
            ProhibitDesktopLst = RASSerialize.Property(ProhibitDesktopLst, bLoad, ref parentNode, "ProhibitDesktopLst", true);
            UseDefUPDSett = RASSerialize.Property(UseDefUPDSett, bLoad, ref parentNode, "UseDefUPDSett", true);
            FailTime = RASSerialize.Property(FailTime, bLoad, ref parentNode, "FailTime");
            IsVDIActSettingsInherited = RASSerialize.Property(IsVDIActSettingsInherited, bLoad, ref parentNode, "IsVDIActSettingsInherited");
            IsVDIGenSettingsInherited = RASSerialize.Property(IsVDIGenSettingsInherited, bLoad, ref parentNode, "IsVDIGenSettingsInherited");
            PersTime = RASSerialize.Property(PersTime, bLoad, ref parentNode, "PersTime");
            VDISessionResetTimeout = RASSerialize.Property(VDISessionResetTimeout, bLoad, ref parentNode, "VDISessionResetTimeout");
            UserProfileDiskLocation = RASSerialize.Property(UserProfileDiskLocation, bLoad, ref parentNode, "UserProfileDiskLocation", true);
        }

        /// <summary>
        /// Fixed description text, the same for every instance.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "AVD Internal Default Settings";
        }
    }
}
