/*
 * Updates which client platforms the OS rule of an assignment criteria object allows. Each
 * parameter is nullable, and UpdateObject writes only the values that were supplied, keeping the
 * stored value for the rest. SetCriteriaOSProc only binds this model to BaseSetCriteriaProc.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class SetCriteriaOSProcModel : BaseSetCriteriaProcModel
    {
        #region Params
        /// <summary>
        /// This property is internal and carries no Parameter attribute, so cmdlet binding never
        /// sets it. Unless other code assigns it, it stays null and OSs.Enabled keeps its stored
        /// value.
        /// </summary>
        internal bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientAndroid { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientWeb { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientIOS { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientLinux { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientMAC { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientWindows { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientWyse { get; set; }
        #endregion

        #region Overridden Methods
        /// <summary>
        /// Example: with AllowClientWeb = false and every other value null, only
        /// AllowedOSes.WebClient becomes false and all other flags keep their values. A null model
        /// returns false with no change.
        /// </summary>
        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
                return false;
           
            model.OSs.Enabled = Enabled.GetValueOrDefault(model.OSs.Enabled);
            model.OSs.AllowedOSes.Android = AllowClientAndroid.GetValueOrDefault(model.OSs.AllowedOSes.Android);
            model.OSs.AllowedOSes.WebClient = AllowClientWeb.GetValueOrDefault(model.OSs.AllowedOSes.WebClient);
            model.OSs.AllowedOSes.iOS = AllowClientIOS.GetValueOrDefault(model.OSs.AllowedOSes.iOS);
            model.OSs.AllowedOSes.Linux = AllowClientLinux.GetValueOrDefault(model.OSs.AllowedOSes.Linux);
            model.OSs.AllowedOSes.Mac = AllowClientMAC.GetValueOrDefault(model.OSs.AllowedOSes.Mac);
            model.OSs.AllowedOSes.Windows = AllowClientWindows.GetValueOrDefault(model.OSs.AllowedOSes.Windows);
            model.OSs.AllowedOSes.Wyse = AllowClientWyse.GetValueOrDefault(model.OSs.AllowedOSes.Wyse);
            return true;
        }

        /// <summary>
        /// Records in m_ClientWyseHasValue whether AllowClientWyse was supplied, before base
        /// validation runs. No other flag is set here.
        /// </summary>
        public override bool ValidateInputModel()
        {
            m_ClientWyseHasValue = AllowClientWyse.HasValue;
            return base.ValidateInputModel();
        }
        #endregion
    }

    #region Main Process
    [SignalRCommand("Set", "CriteriaOS", typeof(SetCriteriaOSProc), typeof(SetCriteriaOSProcModel), APIVersion.v5)]
    public class SetCriteriaOSProc : BaseSetCriteriaProc<SetCriteriaOSProcModel>
    {
        #region Constructor
        public SetCriteriaOSProc(IContext context)
            : base(context)
        {
        }
        #endregion
    }
    #endregion
}
