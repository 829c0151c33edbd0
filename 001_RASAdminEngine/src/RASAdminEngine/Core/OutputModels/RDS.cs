/*
 * Models one RDS server entry. It holds a few scalar fields plus four settings objects (agent,
 * printer, UPD and desktop access), and the public properties read and write through those
 * objects. Serialize moves all of this to or from an XML node in one fixed sequence.
 * LoadOverriddenSetings then swaps in the settings of the server's group, or of the site default
 * when the server has no group, for each category whose Inherit flag is set. Because Serialize
 * fills those flags, it has to run before LoadOverriddenSetings. CompareToValues and GetHashCode
 * give a field-by-field ordering and a matching hash over the same state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDS : GenericServer, IComparable<RDS>
    {
        #region Members
        /// <summary>
        /// These four objects back the property groups below, one per settings category. The
        /// constructor creates each of them before anything uses them. LoadOverriddenSetings may
        /// replace any of them, and after that the matching properties read and write the
        /// replacement.
        /// </summary>
        private RDSDefaultAgentSettings DefAgentSett;
        private RDSDefaultPrinterSettings DefPrinterSett;
        private RDSDefaultUPDSettings DefUPDSett;
        private RDSDefaultDesktopAccessSettings DefDASett;
        #endregion

        #region Peroperties
        public string DirectAddress { get; internal set; }
        public UInt32 RASTemplateId { get; internal set; }
        /// <summary>
        /// When true, LoadOverriddenSetings replaces DefAgentSett with inherited values. The other
        /// three flags do the same for their own category. Serialize loads all four flags from XML.
        /// </summary>
        public Boolean InheritDefaultAgentSettings { get; internal set; }
        public Boolean InheritDefaultPrinterSettings { get; internal set; }
        public Boolean InheritDefaultUPDSettings { get; internal set; }
        public Boolean InheritDefaultDesktopAccessSettings { get; internal set; }
        #endregion

        #region AgentSettings
        /// <summary>
        /// Each agent property passes through to DefAgentSett and stores nothing on this object
        /// itself.
        /// </summary>
        public UInt32 Port { get { return DefAgentSett.Port; } internal set { DefAgentSett.Port = value; } }
        public UInt32 MaxSessions { get { return DefAgentSett.MaxSessions; } internal set { DefAgentSett.MaxSessions = value; } }
        public UInt32 SessionTimeout { get { return DefAgentSett.SessionTimeout; } internal set { DefAgentSett.SessionTimeout = value; } }
        public UInt32 SessionLogoffTimeout { get { return DefAgentSett.SessionLogoffTimeout; } internal set { DefAgentSett.SessionLogoffTimeout = value; } }
        public AllowURLAndMailRedirection AllowURLAndMailRedirection { get { return DefAgentSett.AllowURLAndMailRedirection; } internal set { DefAgentSett.AllowURLAndMailRedirection = value; } }
        public Boolean SupportShellURLNamespaceObjects { get { return DefAgentSett.SupportShellURLNamespaceObjects; } internal set { DefAgentSett.SupportShellURLNamespaceObjects = value; } }
        public Boolean AllowRemoteExec { get { return DefAgentSett.AllowRemoteExec; } internal set { DefAgentSett.AllowRemoteExec = value; } }
        public Boolean EnableAppMonitoring { get { return DefAgentSett.EnableAppMonitoring; } internal set { DefAgentSett.EnableAppMonitoring = value; } }
        public Boolean UseRemoteApps { get { return DefAgentSett.UseRemoteApps; } internal set { DefAgentSett.UseRemoteApps = value; } }
        public Boolean AllowFileTransfer { get { return DefAgentSett.AllowFileTransfer; } internal set { DefAgentSett.AllowFileTransfer = value; } }
        /// <summary>
        /// Derived and read-only: true when the ClientToServer bit is set in DragAndDropMode,
        /// whatever other bits are set. A mode value without that bit reports false.
        /// </summary>
        public Boolean AllowDragAndDrop { get { return (DragAndDropMode & DragAndDropModeValues.ClientToServer) == DragAndDropModeValues.ClientToServer; } }
        public DragAndDropModeValues DragAndDropMode { get { return DefAgentSett.DragAndDropMode; }  internal set { DefAgentSett.DragAndDropMode = value; } }
        public UInt32 PreferredPAId { get { return DefAgentSett.PreferredPAId; }  internal set { DefAgentSett.PreferredPAId = value; } }
        #endregion

        #region PrinterSetting
        /// <summary>
        /// These three printing switches are stored on the RDS itself, not in DefPrinterSett, so
        /// inheriting the default printer settings leaves them unchanged.
        /// </summary>
        public bool EnablePrinting { get; internal set; }
        public bool EnableTWAIN { get; internal set; }
        public bool EnableWIA { get; internal set; }
        /// <summary>
        /// Pass-throughs to DefPrinterSett.
        /// </summary>
        public PrnNameFormat PrinterNameFormat { get { return DefPrinterSett.PrinterNameFormat; }  internal set { DefPrinterSett.PrinterNameFormat = value; } }
        public Boolean RemoveClientNameFromPrinterName { get { return DefPrinterSett.RemoveClientNameFromPrinterName; }  internal set { DefPrinterSett.RemoveClientNameFromPrinterName = value; } }
        public Boolean RemoveSessionNumberFromPrinterName { get { return DefPrinterSett.RemoveSessionNumberFromPrinterName; }  internal set { DefPrinterSett.RemoveSessionNumberFromPrinterName = value; } }
        #endregion

        #region UPDSetting
        public UPDMode UPDMode { get { return DefUPDSett.UPDMode; }  internal set { DefUPDSett.UPDMode = value; } }
        public UInt32 MaxUserProfileDiskSizeGB { get { return DefUPDSett.MaxUserProfileDiskSizeGB; }  internal set { DefUPDSett.MaxUserProfileDiskSizeGB = value; } }
        public String DiskPath { get { return DefUPDSett.DiskPath; }  internal set { DefUPDSett.DiskPath = value; } }
        public UPDRoamingMode RoamingMode { get { return DefUPDSett.RoamingMode; }  internal set { DefUPDSett.RoamingMode = value; } }
        public List<String> IncludeFolderPath { get { return DefUPDSett.IncludeFolderPath; }  internal set { DefUPDSett.IncludeFolderPath = value; } }
        public List<String> IncludeFilePath { get { return DefUPDSett.IncludeFilePath; }  internal set { DefUPDSett.IncludeFilePath = value; } }
        public List<String> ExcludeFolderPath { get { return DefUPDSett.ExcludeFolderPath; }  internal set { DefUPDSett.ExcludeFolderPath = value; } }
        public List<String> ExcludeFilePath { get { return DefUPDSett.ExcludeFilePath; }  internal set { DefUPDSett.ExcludeFilePath = value; } }
        #endregion

        #region DesktopAccess
        public bool RestrictDesktopAccess { get { return DefDASett.RestrictDesktopAccess; }  internal set { DefDASett.RestrictDesktopAccess = value; } }
        public List<String> RestrictedUsers { get { return DefDASett.RestrictedUsers; }  internal set { DefDASett.RestrictedUsers = value; } }
        #endregion

        /// <summary>
        /// These values exist only for the XML round trip in Serialize and take no part in
        /// comparison or hashing.
        /// </summary>
        internal UInt32 OnSchedDis { get; set; }
        internal UInt32 ShellVersion { get; set; }
        internal Boolean UseDefSchedSett { get; set; }
        internal UInt32 PrinterDriverAllowMode { get; set; }
        internal String RasGuestID { get; set; }


        #region Abstract implementation
        /// <summary>
        /// The settings objects must be created before the list assignments below, because those
        /// setters write into DefUPDSett and DefDASett; reversing the order would throw
        /// NullReferenceException. Starting every list empty keeps these properties non-null before
        /// any XML is loaded.
        /// </summary>
        public RDS() : base()
        {
            DefAgentSett = new RDSDefaultAgentSettings();
            DefPrinterSett = new RDSDefaultPrinterSettings();
            DefUPDSett = new RDSDefaultUPDSettings();
            DefDASett = new RDSDefaultDesktopAccessSettings();
            IncludeFolderPath = new List<string>();
            IncludeFilePath = new List<string>();
            ExcludeFilePath = new List<string>();
            ExcludeFolderPath = new List<string>();
            RestrictedUsers = new List<string>();
        }

        internal override UInt32 GetDBTableID()
        {
            return 1;
        }

        /// <summary>
        /// Does work only when at least one Inherit flag is set, so it must run after Serialize has
        /// loaded those flags. The source is the RDS group this server belongs to, looked up by Id.
        /// A group id of 0 means the server has no group, and the site-wide default for m_SiteId is
        /// used instead.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {          
            // Starts as an empty settings object so the site-default lookup has something to fill;
            // the group branch replaces it with the group's own settings.
            RDSDefaultSettings Sett = new RDSDefaultSettings();
            if ((InheritDefaultAgentSettings || InheritDefaultPrinterSettings || InheritDefaultUPDSettings) || InheritDefaultDesktopAccessSettings)
            {
                //We need to get Group's setting if it is member of some group
                ListsProcessHelper ListHelper = new ListsProcessHelper(session);
                UInt32 GroupID = 0;
                String GroupName = "";
                // GroupID and GroupName are passed by reference and start empty, so a lookup that
                // sets nothing leaves GroupID at 0 and falls through to the site defaults.
                session.GetGroupIdForRDS(this.Id, ref GroupID, ref GroupName);
                if (GroupID != 0)
                {
                    // The group's settings are used as they stand, so a member server inherits the
                    // group's values rather than the site default for each inherited category.
                    RDSGroup Grp = (RDSGroup)ListHelper.GetListObjByID(RASObjects.RDSGroup, GroupID, false);
                    Sett = Grp.RDSDefSettings;
                }
                else
                {
                    ListHelper.GetDefaultListObject(Sett, this.m_SiteId, false);
                }
            }

            // Each category is replaced as a whole object, not merged field by field. Categories
            // whose flag is false keep the values loaded from XML. For example, with
            // InheritDefaultPrinterSettings true and the other three false, only DefPrinterSett is
            // swapped.
            if (InheritDefaultAgentSettings && Sett != null)    DefAgentSett = Sett.GetDefAgentSettings();
            if (InheritDefaultPrinterSettings && Sett != null)  DefPrinterSett = Sett.GetDefPrinterSettings();
            if (InheritDefaultUPDSettings && Sett != null)      DefUPDSett = Sett.GetDefUPDSettings();
            if (InheritDefaultDesktopAccessSettings && Sett != null)    DefDASett = Sett.GetDefDASettings();
        }

        internal override String GetObjectTableDesc()
        {
            return "RDS";
        }

        /// <summary>
        /// Abstract implementation of serialization
        /// </summary>
        /// <param name="bLoad"> Indicates to save or load data from xml document in memory </param>
        /// <param name="parentNode"> Pointer to reference to node which contains the first level data </param>
        internal override void Serialize(Boolean bLoad, ref XmlNode parentNode)
        {
            // Base fields are handled first. The same sequence of statements then serves both load
            // and save, with bLoad choosing the direction, so the XML element names here must
            // match the stored layout exactly.
            base.Serialize(bLoad, ref parentNode);
            Server = RASSerialize.Property<String>(Server, bLoad, ref parentNode, "Name");
            DirectAddress = RASSerialize.Property<String>(DirectAddress, bLoad, ref parentNode, "Direct");

            InheritDefaultAgentSettings = RASSerialize.Property<Boolean>(InheritDefaultAgentSettings, bLoad, ref parentNode, "UseDefAgentSett");
            InheritDefaultPrinterSettings = RASSerialize.Property<Boolean>(InheritDefaultPrinterSettings, bLoad, ref parentNode, "UseDefPrintSett");
            InheritDefaultUPDSettings = RASSerialize.Property<Boolean>(InheritDefaultUPDSettings, bLoad, ref parentNode, "UseDefUPDSett");
            InheritDefaultDesktopAccessSettings = RASSerialize.Property<Boolean>(InheritDefaultDesktopAccessSettings, bLoad, ref parentNode, "UseDefProhibitSett");
            RASTemplateId = RASSerialize.Property<UInt32>(RASTemplateId, bLoad, ref parentNode, "RasTemplateID");

            // The four settings objects read and write their fields on this same node, not on a
            // child element; RDSGroup instead nests them under RDSHSettings.
            DefAgentSett.Serialize(bLoad, ref parentNode);
            DefPrinterSett.Serialize(bLoad, ref parentNode);
            DefUPDSett.Serialize(bLoad, ref parentNode);
            DefDASett.Serialize(bLoad, ref parentNode);

            OnSchedDis = RASSerialize.Property<UInt32>(OnSchedDis, bLoad, ref parentNode, "OnSchedDis");
            ShellVersion = RASSerialize.Property<UInt32>(ShellVersion, bLoad, ref parentNode, "ShellVersion");
            UseDefSchedSett = RASSerialize.Property<Boolean>(UseDefSchedSett, bLoad, ref parentNode, "UseDefSchedSett");
            RasGuestID = RASSerialize.Property<String>(RasGuestID, bLoad, ref parentNode, "RasGuestID");
            PrinterDriverAllowMode = RASSerialize.Property<UInt32>(PrinterDriverAllowMode, bLoad, ref parentNode, "PrinterDriverAllowMode");
       
            EnablePrinting = RASSerialize.Property<Boolean>(EnablePrinting, bLoad, ref parentNode, "PrintingEnabled");
            EnableTWAIN = RASSerialize.Property<Boolean>(EnableTWAIN, bLoad, ref parentNode, "ScanningEnabled");
            EnableWIA = RASSerialize.Property<Boolean>(EnableWIA, bLoad, ref parentNode, "WiaEnabled");
        }

        /// <summary>
        /// Ordering starts with the base fields. A different concrete type is then ordered by
        /// CompareTypes. After that, fields are compared in this fixed order and the first
        /// difference decides. A null DirectAddress counts as empty, so null and "" compare equal.
        /// RASTemplateId is compared last, and fields such as OnSchedDis and the three Enable
        /// switches are not compared.
        /// </summary>
        protected override int CompareToValues(RASBaseObjWithId other)
        {
            var result = base.CompareToValues(other);
            if (result != 0) return result;


            if (!(other is RDS)) return CompareTypes(other);


            var _other = (RDS)other;

            string s1 = DirectAddress ?? String.Empty;
            string s2 = _other.DirectAddress ?? String.Empty;
            result = s1.CompareTo(s2);
            if (result != 0) return result;

            result = InheritDefaultAgentSettings.CompareTo(_other.InheritDefaultAgentSettings);
            if (result != 0) return result;

            result = InheritDefaultPrinterSettings.CompareTo(_other.InheritDefaultPrinterSettings);
            if (result != 0) return result;

            result = InheritDefaultUPDSettings.CompareTo(_other.InheritDefaultUPDSettings);
            if (result != 0) return result;

            result = InheritDefaultDesktopAccessSettings.CompareTo(_other.InheritDefaultDesktopAccessSettings);
            if (result != 0) return result;

            result = DefAgentSett.CompareTo(_other.DefAgentSett);
            if (result != 0) return result;

            result = DefPrinterSett.CompareTo(_other.DefPrinterSett);
            if (result != 0) return result;

            result = DefDASett.CompareTo(_other.DefDASett);
            if (result != 0) return result;

            result = DefUPDSett.CompareTo(_other.DefUPDSett);
            if (result != 0) return result;

            result = RASTemplateId.CompareTo(_other.RASTemplateId);
            return result;
        }

        /// <summary>
        /// XOR of the same fields that CompareToValues checks, with a null DirectAddress hashed as
        /// an empty string, so null and "" give the same contribution.
        /// </summary>
        public override int GetHashCode()
        {
            string s = DirectAddress ?? String.Empty;
            return base.GetHashCode() ^
                s.GetHashCode() ^
                InheritDefaultAgentSettings.GetHashCode() ^
                InheritDefaultPrinterSettings.GetHashCode() ^
                InheritDefaultUPDSettings.GetHashCode() ^
                InheritDefaultDesktopAccessSettings.GetHashCode() ^
                DefAgentSett.GetHashCode() ^
                DefPrinterSett.GetHashCode() ^
                DefUPDSett.GetHashCode() ^
                DefDASett.GetHashCode() ^
                RASTemplateId.GetHashCode();
        }

        /// <summary>
        /// Typed entry point that defers to the base comparison.
        /// </summary>
        public int CompareTo(RDS other)
        {
            return base.CompareTo(other);
        }
        #endregion
    }
}
