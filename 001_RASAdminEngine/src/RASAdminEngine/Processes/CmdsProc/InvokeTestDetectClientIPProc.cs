/*
 * Tests client IP detection against a service URL, which is either given directly or taken from a
 * theme. The default ServiceURL parameter set uses the given URL. The Public-ThemeId and
 * Private-ThemeId sets look up the theme by ThemeId and overwrite ServiceURL from its settings
 * before the test. The result of TestDetectClientIPFromServiceURL is returned as the command
 * output.
 */
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.CmdsProc
{
    public class InvokeTestDetectClientIPProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, ParameterSetName = "ServiceURL")]
        [Core.Attributes.ValidateNotNullOrEmpty]
        public string ServiceURL { get; set; }

        /// <summary>
        /// Both theme parameter sets share this parameter, and the Public or Private switch decides
        /// which set applies.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Public-ThemeId")]
        [Parameter(Mandatory = true, ParameterSetName = "Private-ThemeId")]
        [Core.Attributes.ValidateRange]
        public uint ThemeId { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "Private-ThemeId")]
        [RASOptions(ObjectSelector = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Private { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "Public-ThemeId")]
        [RASOptions(ObjectSelector = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Public { get; set; }

        /// <summary>
        /// When no set-specific parameters are bound, the ServiceURL set is assumed.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "ServiceURL";
        }
    }

    [SignalRCommand("Invoke", "TestDetectClientIP", typeof(InvokeTestDetectClientIPProc), typeof(InvokeTestDetectClientIPProcModel), APIVersion.v5)]
    public class InvokeTestDetectClientIPProc : BaseProcess<InvokeTestDetectClientIPProcModel>
    {
        private CommonProcessHelper CommonProcessHelper;

        public InvokeTestDetectClientIPProc(Core.Context context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            ListsProcessHelper listsProcessHelper = new ListsProcessHelper(this.CurrentSession);

            // The set name is matched as a substring. A ThemeId of 0 skips the lookup and leaves
            // ServiceURL unchanged.
            if (InputModel.ParameterSetName.Contains("Public-Theme") && InputModel.ThemeId != 0)
            {
                Core.OutputModels.Theme theme = (Core.OutputModels.Theme)listsProcessHelper.GetListObjByID(RASObject.Theme, InputModel.ThemeId);
                // Only Custom detect mode replaces the URL. With any other mode, ServiceURL keeps
                // its current value.
                if (theme.ClientPublicIPDetection.DetectMode == Core.OutputModels.Themes.ClientPublicIPDetectMode.Custom)
                    InputModel.ServiceURL = theme.ClientPublicIPDetection.CustomURL;
            }
            else if (InputModel.ParameterSetName.Contains("Private-Theme") && InputModel.ThemeId != 0)
            {
                Core.OutputModels.Theme theme = (Core.OutputModels.Theme)listsProcessHelper.GetListObjByID(RASObject.Theme, InputModel.ThemeId);
                // Unlike the public branch, an empty gateway URL here is an error rather than a
                // fallback.
                if (!string.IsNullOrEmpty(theme.UserPortal.Gateway.ClientIPPDetectionServiceURL))
                    InputModel.ServiceURL = theme.UserPortal.Gateway.ClientIPPDetectionServiceURL;
                else
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_SERVICE_URL_NOT_DETERMINED);
            }

            // The test uses whatever ServiceURL holds at this point, whether it was given or
            // copied from the theme.
            return CommonProcessHelper.TestDetectClientIPFromServiceURL(InputModel.ServiceURL);
        }
    }
}
