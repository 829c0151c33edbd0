/*
 * Returns the performance monitor URL. The input model declares a single parameter set,
 * "RetrieveURL", in which the RetrieveURL switch is mandatory and IsLightTheme is optional.
 * BeginProcess asks PerformanceMonitorProcessHelper for the URL, passing whether IsLightTheme was
 * given, and returns null when RetrieveURL is absent.
 */
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.PerformanceProc
{
    public class InvokePerformanceMonitorProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "RetrieveURL", Mandatory = true)]
        public SwitchParameter RetrieveURL { get; set; }

        [Parameter(ParameterSetName = "RetrieveURL", Mandatory = false)]
        public SwitchParameter IsLightTheme { get; set; }

        /// <summary>
        /// Names the only declared set, so RetrieveURL stays mandatory even when the caller names
        /// no set.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "RetrieveURL";
        }
    }

    [SignalRCommand(Verbs.Invoke, Nouns.PerformanceMonitor, typeof(InvokePerformanceMonitorProc), typeof(InvokePerformanceMonitorProcModel), APIVersion.v5)]
    public class InvokePerformanceMonitorProc : BaseProcess<InvokePerformanceMonitorProcModel>
    {
        private readonly PerformanceMonitorProcessHelper PerformanceMonitorProcessHelper;

        public InvokePerformanceMonitorProc(Context context) : base(context)
        {
            PerformanceMonitorProcessHelper = new PerformanceMonitorProcessHelper(this.CurrentSession);
        }

        /// <summary>
        /// processes command Invoke-RASPerformanceMonitor
        /// </summary>
        /// <returns></returns>
        protected override object BeginProcess()
        {
            // Example: passing RetrieveURL and IsLightTheme calls GetUrl(true); passing
            // RetrieveURL alone calls GetUrl(false).
            return InputModel.RetrieveURL.IsPresent ?
                 PerformanceMonitorProcessHelper.GetUrl(InputModel.IsLightTheme.IsPresent) : null;
        }
    }
}
