/*
 * Models an RDS group. It holds the group's name, enabled state, template-scaling numbers and
 * member server ids, plus one RDSDefaultSettings with agent, printer, UPD and desktop-access
 * values that member servers can inherit. Serialize reads or writes the group's own fields on the
 * given node, and the inherit flags plus the four settings categories on its RDSHSettings child.
 * LoadOverriddenSetings needs those flags already loaded; it copies the site default into each
 * category whose flag is set. CompareToValues and GetHashCode order and hash groups by their
 * fields and settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using RASAdminEngine.Core.Exceptions;
using System.Xml.XPath;
using RASAdminEngine.Core.Process;


namespace RASAdminEngine.Core.OutputModels
{
    public class RDSGroup : RASBaseObjWithId, IComparable<RDSGroup>
    {
        /// <summary>
        /// A public field, not a property. RDS.LoadOverriddenSetings reads it for member servers,
        /// so whatever values it holds at that moment are what those servers inherit.
        /// </summary>
        public RDSDefaultSettings RDSDefSettings;
        #region Peroperties
        /// <summary>
        /// Reads and writes m_Name directly.
        /// </summary>
        public String Name
        {
            get
            {
                return m_Name;
            }
            internal set
            {
                m_Name = value;
            }
        }
        /// <summary>
        /// Stored in m_SiteId, the site whose defaults LoadOverriddenSetings fetches. Unlike the
        /// other properties, its setter is public.
        /// </summary>
        public UInt32 SiteId
        {
            get
            {
                return m_SiteId;
            }
            set
            {
                m_SiteId = value;
            }
        }
        public Boolean Enabled { get; internal set; }
        public String Description { get; internal set; }
        public Boolean UseRASTemplate { get; internal set; }
        public UInt32 RASTemplateId { get; internal set; }
        /// <summary>
        /// Template-scaling values kept as plain numbers; this class only moves, compares and
        /// hashes them.
        /// </summary>
        public UInt32 WorkLoadThreshold { get; internal set; }
        public UInt32 ServersToAddPerRequest { get; internal set; }
        public UInt32 MaxServersFromTemplate { get; internal set; }
        public UInt32 WorkLoadToDrain { get; internal set; }
        public Boolean InheritDefaultAgentSettings { get; internal set; }
        public Boolean InheritDefaultPrinterSettings { get; internal set; }
        public Boolean InheritDefaultUPDSettings { get; internal set; }
        public Boolean InheritDefaultDesktopAccessSettings { get; internal set; }
        /// <summary>
        /// Ids of member servers, filled from XML by Serialize. They take no part in
        /// CompareToValues or GetHashCode.
        /// </summary>
        public List<UInt32> RDSIds { get; internal set; }
        #endregion

        /// <summary>
        /// RDSIds and RDSDefSettings start non-null so that Serialize and the comparison code can
        /// use them without null checks.
        /// </summary>
        public RDSGroup() : base()
        {
            RDSIds = new List<UInt32>();
            RDSDefSettings = new RDSDefaultSettings();
            
        }
        #region Abstract implementation
        /// <summary>
        /// Abstract implementation of serialization
        /// </summary>
        /// <param name="bLoad"> Indicates to save or load data from xml document in memory </param>
        /// <param name="parentNode"> Pointer to reference to node which contains the first level data </param>
        internal override void Serialize(Boolean bLoad, ref XmlNode parentNode)
        {
            // Member ids come first, from the list under SrvID. The group's own fields follow on
            // parentNode itself.
            RASSerialize.List(RDSIds, bLoad, ref parentNode, "SrvID/item_0", 0, false);
            Name = RASSerialize.Property<String>(Name, bLoad, ref parentNode, "Name");
            Enabled = RASSerialize.Property<Boolean>(Enabled, bLoad, ref parentNode, "Enabled");
            Description = RASSerialize.Property<String>(Description, bLoad, ref parentNode, "Desc");
            UseRASTemplate = RASSerialize.Property<Boolean>(UseRASTemplate, bLoad, ref parentNode, "UseRasTemplate");
            RASTemplateId = RASSerialize.Property<UInt32>(RASTemplateId, bLoad, ref parentNode, "RasTemplateID");

            MaxServersFromTemplate = RASSerialize.Property<UInt32>(MaxServersFromTemplate, bLoad, ref parentNode, "MaxSrvsFromTemplate");
            ServersToAddPerRequest = RASSerialize.Property<UInt32>(ServersToAddPerRequest, bLoad, ref parentNode, "SrvsToAddPerReq");
            WorkLoadThreshold = RASSerialize.Property<UInt32>(WorkLoadThreshold, bLoad, ref parentNode, "WrkLoadThreshold");
            WorkLoadToDrain = RASSerialize.Property<UInt32>(WorkLoadToDrain, bLoad, ref parentNode, "WrkLoadToDrain");

            // The inherit flags and all four settings categories live on the RDSHSettings child
            // element, not on the group node. SelectSingleNode returns null when that child is
            // absent.
            var childNode = parentNode.SelectSingleNode("RDSHSettings");

            InheritDefaultAgentSettings = RASSerialize.Property<Boolean>(InheritDefaultAgentSettings, bLoad, ref childNode, "UseDefAgentSett");
            InheritDefaultPrinterSettings = RASSerialize.Property<Boolean>(InheritDefaultPrinterSettings, bLoad, ref childNode, "UseDefPrintSett");
            InheritDefaultUPDSettings = RASSerialize.Property<Boolean>(InheritDefaultUPDSettings, bLoad, ref childNode, "UseDefUPDSett");
            InheritDefaultDesktopAccessSettings = RASSerialize.Property<Boolean>(InheritDefaultDesktopAccessSettings, bLoad, ref childNode, "UseDefProhibitSett");

            // Each category is serialized through the object that RDSDefSettings returns for it,
            // in agent, printer, UPD, desktop-access order.
            RDSDefSettings.GetDefAgentSettings().Serialize(bLoad, ref childNode);
            RDSDefSettings.GetDefPrinterSettings().Serialize(bLoad, ref childNode);
            RDSDefSettings.GetDefUPDSettings().Serialize(bLoad, ref childNode);
            RDSDefSettings.GetDefDASettings().Serialize(bLoad, ref childNode);
       }

        internal override UInt32 GetDBTableID()
        {
            return 19;
        }

        /// <summary>
        /// Unlike RDS, a group looks only to the site default for m_SiteId. Sett stays null when no
        /// flag is set, and the checks below then skip every copy. Otherwise Sett is filled once,
        /// and each flagged category is copied with CopyFrom into the object RDSDefSettings
        /// returns, rather than replacing that object.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            RDSDefaultSettings Sett = null;
            if ((InheritDefaultAgentSettings || InheritDefaultPrinterSettings || InheritDefaultUPDSettings) || InheritDefaultDesktopAccessSettings)
            {
                Sett = new RDSDefaultSettings();
                new ListsProcessHelper(session).GetDefaultListObject(Sett, m_SiteId, false);
            }

            // For example, with only InheritDefaultUPDSettings true, the site UPD values are
            // copied and the agent, printer and desktop-access values stay as loaded from XML.
            if (InheritDefaultAgentSettings && Sett != null)    RDSDefSettings.GetDefAgentSettings().CopyFrom(Sett.GetDefAgentSettings());
            if (InheritDefaultPrinterSettings && Sett != null)  RDSDefSettings.GetDefPrinterSettings().CopyFrom(Sett.GetDefPrinterSettings());
            if (InheritDefaultUPDSettings && Sett != null)      RDSDefSettings.GetDefUPDSettings().CopyFrom(Sett.GetDefUPDSettings());
            if (InheritDefaultDesktopAccessSettings && Sett != null) RDSDefSettings.GetDefDASettings().CopyFrom(Sett.GetDefDASettings());
        }
        internal override String GetObjectTableDesc()
        {
            return "RDS Group";
        }

        /// <summary>
        /// After the base and type checks, fields are compared in this order: name, description
        /// (null counts as empty for both), enabled, template use, template id, the four scaling
        /// numbers, the four inherit flags, then agent, printer, desktop-access and UPD settings.
        /// The first difference decides.
        /// </summary>
        protected override int CompareToValues(RASBaseObjWithId other)
        {
            var result = base.CompareToValues(other);
            if (result != 0) return result;


            if (!(other is RDSGroup)) return CompareTypes(other);


            var _other = (RDSGroup)other;

            string s1 = Name ?? String.Empty;
            string s2 = _other.Name ?? String.Empty;
            result = s1.CompareTo(s2);
            if (result != 0) return result;

            s1 = Description ?? String.Empty;
            s2 = _other.Description ?? String.Empty;
            result = s1.CompareTo(s2);
            if (result != 0) return result;

            result = Enabled.CompareTo(_other.Enabled);
            if (result != 0) return result;

            result = UseRASTemplate.CompareTo(_other.UseRASTemplate);
            if (result != 0) return result;

            result = RASTemplateId.CompareTo(_other.RASTemplateId);
            if (result != 0) return result;

            result = MaxServersFromTemplate.CompareTo(_other.MaxServersFromTemplate);
            if (result != 0) return result;
            
            result = ServersToAddPerRequest.CompareTo(_other.ServersToAddPerRequest);
            if (result != 0) return result;

            result = WorkLoadThreshold.CompareTo(_other.WorkLoadThreshold);
            if (result != 0) return result;
            
            result = WorkLoadToDrain.CompareTo(_other.WorkLoadToDrain);
            if (result != 0) return result;

            result = InheritDefaultAgentSettings.CompareTo(_other.InheritDefaultAgentSettings);
            if (result != 0) return result;

            result = InheritDefaultPrinterSettings.CompareTo(_other.InheritDefaultPrinterSettings);
            if (result != 0) return result;

            result = InheritDefaultUPDSettings.CompareTo(_other.InheritDefaultUPDSettings);
            if (result != 0) return result;

            result = InheritDefaultDesktopAccessSettings.CompareTo(_other.InheritDefaultDesktopAccessSettings);
            if (result != 0) return result;

            result = RDSDefSettings.GetDefAgentSettings().CompareTo(_other.RDSDefSettings.GetDefAgentSettings());
            if (result != 0) return result;

            result = RDSDefSettings.GetDefPrinterSettings().CompareTo(_other.RDSDefSettings.GetDefPrinterSettings());
            if (result != 0) return result;

            result = RDSDefSettings.GetDefDASettings().CompareTo(_other.RDSDefSettings.GetDefDASettings());
            if (result != 0) return result;

            result = RDSDefSettings.GetDefUPDSettings().CompareTo(_other.RDSDefSettings.GetDefUPDSettings());
            return result;
        }

        /// <summary>
        /// XOR over the same fields that CompareToValues uses, with a null Name or Description
        /// hashed as an empty string.
        /// </summary>
        public override int GetHashCode()
        {
            string s1 = Name ?? String.Empty;
            string s2 = Description ?? String.Empty;
            return base.GetHashCode() ^
                s1.GetHashCode() ^
                s2.GetHashCode() ^
                Enabled.GetHashCode() ^
                RASTemplateId.GetHashCode() ^
                UseRASTemplate.GetHashCode() ^
                WorkLoadToDrain.GetHashCode() ^
                WorkLoadThreshold.GetHashCode() ^
                MaxServersFromTemplate.GetHashCode() ^ 
                ServersToAddPerRequest.GetHashCode() ^
                InheritDefaultAgentSettings.GetHashCode() ^
                InheritDefaultPrinterSettings.GetHashCode() ^
                InheritDefaultUPDSettings.GetHashCode() ^
                InheritDefaultDesktopAccessSettings.GetHashCode() ^
                RDSDefSettings.GetDefAgentSettings().GetHashCode() ^
                RDSDefSettings.GetDefPrinterSettings().GetHashCode() ^
                RDSDefSettings.GetDefUPDSettings().GetHashCode() ^
                RDSDefSettings.GetDefDASettings().GetHashCode();
        }

        /// <summary>
        /// Typed entry point that defers to the base comparison.
        /// </summary>
        public int CompareTo(RDSGroup other)
        {
            return base.CompareTo(other);
        }
        #endregion
    }
}
