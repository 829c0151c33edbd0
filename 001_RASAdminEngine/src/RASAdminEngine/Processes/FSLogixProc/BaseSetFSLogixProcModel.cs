/*
 * Declares the PowerShell parameters for setting FSLogix options as twelve parameter sets. Each
 * set pairs one of four ways to pick the target (Name, Id, site defaults or a piped InputObject)
 * with one of three settings groups (profile container, Office container, general settings).
 * PowerShell chooses the set from the parameters that are bound, so a call supplies one selector
 * route and one of the three container switches. ObjType and DefObjType store into one shared
 * field, and the parameter sets never bind both.
 */
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SubListObjProc;
using RASAdminEngine.Core.OutputModels.UserProfile;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class BaseSetFSLogixProcModel : SetSubListObjProcModel<FSLogixSettings>
    {
        /// <summary>
        /// Set names are built as selector-group. The attributes below repeat the literal strings
        /// instead of using these constants, so renaming a constant alone does not rename a set.
        /// </summary>
        protected const string ParameterSetNameProfile = "Name-Profile";
        protected const string ParameterSetIdProfile = "Id-Profile";
        protected const string ParameterSetDefaultProfile = "Default-Profile";
        protected const string ParameterSetInputObjectProfile = "InputObject-Profile";
        protected const string ParameterSetNameOffice = "Name-Office";
        protected const string ParameterSetIdOffice = "Id-Office";
        protected const string ParameterSetDefaultOffice = "Default-Office";
        protected const string ParameterSetInputObjectOffice = "InputObject-Office";
        protected const string ParameterSetNameGeneral = "Name-General";
        protected const string ParameterSetIdGeneral = "Id-General";
        protected const string ParameterSetDefaultGeneral = "Default-General";
        protected const string ParameterSetInputObjectGeneral = "InputObject-General";

        /// <summary>
        /// Mandatory and at position 0 only in the three Name sets, so there a bare first argument
        /// binds as the name.
        /// </summary>
        [Parameter(ParameterSetName = "Name-Profile", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "Name-Office", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "Name-General", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get => m_Name;
            set => m_Name = value;
        }
        
        /// <summary>
        /// Optional in the Name and Default sets and absent from the Id and InputObject sets, so a
        /// site can be given only when the target is found by name or is the site defaults. In the
        /// Name sets it is the second positional argument: two bare arguments bind as Name, then
        /// SiteId. The later tests pass -SiteId with -DefObjType RDSDef -ProfileContainer to reach
        /// a second site's defaults.
        /// </summary>
        [Parameter(ParameterSetName = "Name-Profile", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Name-Office", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Name-General", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Default-Profile", Mandatory = false)]
        [Parameter(ParameterSetName = "Default-Office", Mandatory = false)]
        [Parameter(ParameterSetName = "Default-General", Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId
        {
            get => m_SiteId;
            set => m_SiteId = value;
        }

        /// <summary>
        /// Mandatory first positional in the Id sets; those sets take no SiteId.
        /// </summary>
        [Parameter(ParameterSetName = "Id-Profile", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "Id-Office", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "Id-General", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get => m_Id;
            set => m_Id = value;
        }

        [Parameter(ParameterSetName = "InputObject-Profile", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "InputObject-Office", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "InputObject-General", Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new RASSerilazableObj InputObject
        {
            get => m_InputObject;
            // The declared type is the broader RASSerilazableObj, but the setter casts to
            // RASListObj, so any other object type throws InvalidCastException at binding.
            set => m_InputObject = (RASListObj)value;
        }

        /// <summary>
        /// Required in the Name and Id sets only; the enum value is cast to RASObject and kept in
        /// the field DefObjType also writes.
        /// </summary>
        [Parameter(ParameterSetName = "Name-Profile", Mandatory = true)]
        [Parameter(ParameterSetName = "Name-Office", Mandatory = true)]
        [Parameter(ParameterSetName = "Name-General", Mandatory = true)]
        [Parameter(ParameterSetName = "Id-Profile", Mandatory = true)]
        [Parameter(ParameterSetName = "Id-Office", Mandatory = true)]
        [Parameter(ParameterSetName = "Id-General", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public new FSLogixServerObjType ObjType
        {
            // Both getters read the one shared field, so whichever of ObjType or DefObjType was
            // set last decides what either one returns.
            get => (FSLogixServerObjType)m_ObjType;
            set => m_ObjType = (RASObject)value;
        }
        
        /// <summary>
        /// Required only in the three Default sets, which are the sets that select a site's default
        /// settings.
        /// </summary>
        [Parameter(ParameterSetName = "Default-Profile", Mandatory = true)]
        [Parameter(ParameterSetName = "Default-Office", Mandatory = true)]
        [Parameter(ParameterSetName = "Default-General", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public new ServerDefObjType DefObjType
        {
            get => (ServerDefObjType)m_ObjType;
            set => m_ObjType = (RASObject)value;
        }

        /// <summary>
        /// One of three switches, each mandatory in the four sets of its group, so supplying it is
        /// what selects the Profile, Office or General sets. Only this switch carries the
        /// SwitchParameter JSON converter.
        /// </summary>
        [Parameter(ParameterSetName = "Name-Profile", Mandatory = true)]
        [Parameter(ParameterSetName = "Id-Profile", Mandatory = true)]
        [Parameter(ParameterSetName = "Default-Profile", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObject-Profile", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        [JsonConverter(typeof(RASAdminEngine.Core.Parsing.SwitchParameterConverter))]
        public SwitchParameter ProfileContainer { get; set; }

        [Parameter(ParameterSetName = "Name-Office", Mandatory = true)]
        [Parameter(ParameterSetName = "Id-Office", Mandatory = true)]
        [Parameter(ParameterSetName = "Default-Office", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObject-Office", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public SwitchParameter OfficeContainer { get; set; }

        [Parameter(ParameterSetName = "Name-General", Mandatory = true)]
        [Parameter(ParameterSetName = "Id-General", Mandatory = true)]
        [Parameter(ParameterSetName = "Default-General", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObject-General", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public SwitchParameter GeneralSettings { get; set; }

        /// <summary>
        /// Names the Default-Profile set as the default. It is a literal that has to match
        /// ParameterSetDefaultProfile.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Default-Profile";
        }
    }
}
