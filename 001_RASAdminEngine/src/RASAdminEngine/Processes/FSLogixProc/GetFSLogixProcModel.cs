/*
 * Input model for reading FSLogix settings, with three parameter sets: Name with an optional
 * SiteId, Id, and Default with DefObjType and an optional SiteId. The identifying properties read
 * and write inherited backing fields. ObjType and DefObjType cast to and from the shared RASObject
 * and RASDefaultObject types. Three switches, hidden from REST, pick the part of the settings
 * being addressed.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Processes.SubListObjProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.FSLogixProc
{
    
    public class BaseGetFSLogixProcModel : SubListObjProcModel<FSLogixSettings>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get => m_Name;
            set => m_Name = value;
        }

        /// <summary>
        /// In the Default set, SiteId is passed with APLock to the VDI default lookup.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Default", Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId
        {
            get => m_SiteId;
            set => m_SiteId = value;
        }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get => m_Id;
            set => m_Id = value;
        }
        
        [Parameter(ParameterSetName = "Name", Mandatory = true)]
        [Parameter(ParameterSetName = "Id", Mandatory = true)]
        public new FSLogixServerObjType ObjType
        {
            // The casts keep the numeric value, so each FSLogixServerObjType member must share its
            // number with the matching RASObject member.
            get => (FSLogixServerObjType)m_ObjType;
            set => m_ObjType = (RASObject)value;
        }

        [Parameter(ParameterSetName = "Default", Mandatory = true)]
        public new ServerDefObjType DefObjType
        {
            // Same numeric round trip for ServerDefObjType. For non-VDI types, the get process
            // later overwrites m_DefObjType with ConvertRASDefaultObject's result.
            get => (ServerDefObjType)m_DefObjType;
            set => m_DefObjType = (RASDefaultObject)value;
        }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(RASAdminEngine.Core.Parsing.SwitchParameterConverter))]
        public SwitchParameter ProfileContainer { get; set; }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public SwitchParameter OfficeContainer { get; set; }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public SwitchParameter GeneralSettings { get; set; }

        /// <summary>
        /// Reports Default as this model's default parameter set name.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Default";
        }
    }
}
