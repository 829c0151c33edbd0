/*
 * Get command for installed applications. The model takes an optional site ID and a mandatory,
 * non-empty ServerIDList string at position 0. BeginProcess passes both to
 * AdminRuntimeProcessHelpers.GetInstalledApps and returns its result.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes
{
    namespace GetInstalledAppsProc
    {
        public class GetInstalledAppsProcModel : BaseInputModel
        {
            [Parameter(
                Mandatory = false)]
            [ValidateRange]
            [RASOptions(ObjectSelector = true)]
            public uint SiteId { get; set; }

            /// <summary>
            /// A single string rather than a collection. It is forwarded unparsed, so any splitting
            /// of the IDs is left to the helper.
            /// </summary>
            [Parameter(
                Mandatory = true,
                Position = 0)]
            [ValidateNotNullOrEmpty]
            public String ServerIDList { get; set; }
        }

        /// <summary>
        /// This registration also passes an extra Type array naming InstalledApp, alongside the
        /// process and model types.
        /// </summary>
        [SignalRCommand(Verb.Get, Nouns.InstalledApps, typeof(GetInstalledAppsProc), typeof(GetInstalledAppsProcModel), new Type[] { typeof(InstalledApp) }, APIVersion.v5)]
        public class GetInstalledAppsProc : BaseProcess<GetInstalledAppsProcModel>
        {
            private readonly AdminRuntimeProcessHelpers adminRuntimeProcessHelpers;

            public GetInstalledAppsProc(Context context) : base(context)
            {
                adminRuntimeProcessHelpers = new AdminRuntimeProcessHelpers(CurrentSession);
            }

            protected override Object BeginProcess()
            {
                return adminRuntimeProcessHelpers.GetInstalledApps(InputModel.SiteId, InputModel.ServerIDList);
            }
        }
    }
}
