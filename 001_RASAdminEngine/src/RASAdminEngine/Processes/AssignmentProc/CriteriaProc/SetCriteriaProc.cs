/*
 * Sets the top-level options of an assignment criteria object. These are the access type and, for
 * each category (security principals, gateways, themes, devices, OSs, IPs, hardware IDs), its
 * enabled flag and matching mode. Every parameter is nullable, and UpdateObject keeps the stored
 * value for any that is left null. ValidateInputModel records which of themes, devices and access
 * were given before calling the base validation. Four derived models reuse this one; three of them
 * hide some parameters behind internal properties of the same name.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using System.Management.Automation;
using CriteriaEntry = RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class SetCriteriaProcModel : BaseSetCriteriaProcModel
    {
        #region Params
        [Parameter(Mandatory = false)]
        public AccessType? Access { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SecurityPrincipalsEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public MatchingModeType? SecurityPrincipalsMatchingMode { get; set; }

        [Parameter(Mandatory = false)]
        public bool? GatewaysEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public MatchingModeType? GatewaysMatchingMode { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ThemesEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public MatchingModeType? ThemesMatchingMode { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DevicesEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public MatchingModeType? DevicesMatchingMode { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OSsEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public MatchingModeType? OSsMatchingMode { get; set; }

        [Parameter(Mandatory = false)]
        public bool? IPsEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public MatchingModeType? IPsMatchingMode { get; set; }

        [Parameter(Mandatory = false)]
        public bool? HardwareIDsEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public MatchingModeType? HardwareIDsMatchingMode { get; set; }
        #endregion

        #region Overridden Methods
        /// <summary>
        /// Example: with only IPsEnabled = true, IPs.Enabled becomes true while every other field,
        /// IPs.MatchingMode included, keeps its value. A null model returns false.
        /// </summary>
        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
                return false;
           
            model.m_Access = Access.GetValueOrDefault(model.m_Access);

            model.SecurityPrincipals.Enabled = SecurityPrincipalsEnabled.GetValueOrDefault(model.SecurityPrincipals.Enabled);
            model.SecurityPrincipals.MatchingMode = SecurityPrincipalsMatchingMode.GetValueOrDefault(model.SecurityPrincipals.MatchingMode);

            model.Gateways.Enabled = GatewaysEnabled.GetValueOrDefault(model.Gateways.Enabled);
            model.Gateways.MatchingMode = GatewaysMatchingMode.GetValueOrDefault(model.Gateways.MatchingMode);


            model.m_Themes.Enabled = ThemesEnabled.GetValueOrDefault(model.m_Themes.Enabled);
            model.m_Themes.MatchingMode = ThemesMatchingMode.GetValueOrDefault(model.m_Themes.MatchingMode);

            model.m_Devices.Enabled = DevicesEnabled.GetValueOrDefault(model.m_Devices.Enabled);
            model.m_Devices.MatchingMode = DevicesMatchingMode.GetValueOrDefault(model.m_Devices.MatchingMode);

            model.OSs.Enabled = OSsEnabled.GetValueOrDefault(model.OSs.Enabled);
            model.OSs.MatchingMode = OSsMatchingMode.GetValueOrDefault(model.OSs.MatchingMode);

            model.IPs.Enabled = IPsEnabled.GetValueOrDefault(model.IPs.Enabled);
            model.IPs.MatchingMode = IPsMatchingMode.GetValueOrDefault(model.IPs.MatchingMode);

            model.HardwareIDs.Enabled = HardwareIDsEnabled.GetValueOrDefault(model.HardwareIDs.Enabled);
            model.HardwareIDs.MatchingMode = HardwareIDsMatchingMode.GetValueOrDefault(model.HardwareIDs.MatchingMode);
            return true;
        }

        /// <summary>
        /// A category counts as given when either its enabled flag or its matching mode is
        /// non-null. The flags are set before base.ValidateInputModel runs, so the base validation
        /// sees them.
        /// </summary>
        public override bool ValidateInputModel()
        {
            m_ThemesHasValue = ThemesEnabled.HasValue || ThemesMatchingMode.HasValue;
            m_DevicesHasValue = DevicesEnabled.HasValue || DevicesMatchingMode.HasValue;
            m_AccessHasValue = Access.HasValue;
            return base.ValidateInputModel();
        }
        #endregion
    }

    /// <summary>
    /// These internal properties hide the public ones of SetCriteriaProcModel by name only.
    /// UpdateObject and ValidateInputModel are declared in the base class, so they still read the
    /// base properties.
    /// </summary>
    public class SetClientPolicyCriteriaProcModel : SetCriteriaProcModel
    {
        #region Params
        internal bool? ThemesEnabled { get; set; }

        internal MatchingModeType? ThemesMatchingMode { get; set; }

        internal bool? DevicesEnabled { get; set; }

        internal MatchingModeType? DevicesMatchingMode { get; set; }
        #endregion
    }

    /// <summary>
    /// Hides Access the same way, with an internal property of the same name. The base methods
    /// still read the public Access.
    /// </summary>
    public class SetLogonHoursCriteriaProcModel : SetCriteriaProcModel
    {
        #region Params
        internal AccessType? Access { get; set; }
        #endregion
    }

    /// <summary>
    /// Hides only the theme options; the device options stay as inherited.
    /// </summary>
    public class SetMFACriteriaProcModel : SetCriteriaProcModel
    {
        #region Params
        internal bool? ThemesEnabled { get; set; }

        internal MatchingModeType? ThemesMatchingMode { get; set; }
        #endregion
    }

    /// <summary>
    /// Inherits every parameter and method unchanged.
    /// </summary>
    public class SetPubItemCriteriaProcModel : SetCriteriaProcModel
    {
    }

    #region Main Process
    [SignalRCommand("Set", "Criteria", typeof(SetCriteriaProc), typeof(SetCriteriaProcModel), APIVersion.v5)]
    public class SetCriteriaProc : BaseSetCriteriaProc<SetCriteriaProcModel>
    {
        #region Constructor
        public SetCriteriaProc(IContext context)
            : base(context)
        {
        }
        #endregion
    }
    #endregion
}
