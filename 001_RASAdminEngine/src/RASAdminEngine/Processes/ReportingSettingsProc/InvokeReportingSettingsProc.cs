/*
 * Clears the reporting shared secret on request. Without the ClearSharedSecret switch nothing is
 * sent. With it, the processor passes a fresh ReportingSettings and this model to
 * GenericProcessHelper.UpdateGenObjSettings for object id 0. The model's UpdateObject override
 * changes only SharedSecret. Either way the command returns null.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System.Management.Automation;
using System.Security;
using static RASAdminEngine.Core.Interfaces.APIVersion;

namespace RASAdminEngine.Processes.ReportingSettingsProc
{
    public class InvokeReportingSettingsProcModel : BaseInputModel<ReportingSettings>
    {
        [Parameter(Mandatory = false)]
        public SwitchParameter ClearSharedSecret { get; set; }

        /// <see cref="BaseProcess{T}"/>
        public override bool UpdateObject(ReportingSettings model)
        {
            // A null model is an internal failure and throws, rather than returning false.
            if (model == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            
            // This method does not check the switch itself; BeginProcess only calls the update
            // when the switch is present.
            model.SharedSecret = null;
            return true;
        }
    }

    public class InvokeReportingSettingsProc : BaseProcess<InvokeReportingSettingsProcModel>
    {
        readonly GenericProcessHelper GenericProcessHelper;

        public InvokeReportingSettingsProc(IContext context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // IsPresent is false when the switch is omitted, so an Invoke without it is a no-op
            // that still returns null.
            if (InputModel.ClearSharedSecret.IsPresent)
            {
                var model = new ReportingSettings();
                // Same helper call and id 0 as SetReportingSettingsProc; only the model's
                // UpdateObject differs.
                GenericProcessHelper.UpdateGenObjSettings(InputModel, model, typeof(ReportingSettings), 0);

                CurrentSession.Log("RAS Reporting Settings shared secret cleared", LogLevel.Verbose);
            }

            return null;
        }
    }
}
