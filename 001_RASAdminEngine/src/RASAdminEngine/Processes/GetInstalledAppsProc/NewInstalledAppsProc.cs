/*
 * New command that publishes installed applications. The model takes the mandatory list of apps
 * plus optional site, parent, previous ID, publish-from scope and IDs, enabled mode and
 * maintenance settings. BeginProcess replaces a null PubFromIDs with an empty list, then forwards
 * all values to AdminRuntimeProcessHelpers.AddNewInstalledApps and returns its result.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes
{
    namespace GetInstalledAppsProc
    {
        public class NewInstalledAppsProcModel : BaseInputModel
        {
            [Parameter(
                Mandatory = true)]
            public List<InstalledApp> NewApps { get; set; }

            [Parameter(
                Mandatory = false)]
            [ValidateRange]
            public uint SiteId { get; set; }

            /// <summary>
            /// The explicit range covers every uint value, 0 included.
            /// </summary>
            [Parameter(
                Mandatory = false)]
            [ValidateRange(0, uint.MaxValue)]
            public uint ParentID { get; set; }

            /// <summary>
            /// Defaults to All when omitted.
            /// </summary>
            [Parameter(
                Mandatory = false)]
            public RASAdminEngine.Core.OutputModels.PublishFrom PublishFrom { get; set; } = RASAdminEngine.Core.OutputModels.PublishFrom.All;

            [Parameter(
                Mandatory = false)]
            [ValidateRange]
            public uint PreviousID { get; set; }

            /// <summary>
            /// Optional and possibly null after binding. BeginProcess substitutes an empty list
            /// before use.
            /// </summary>
            [Parameter]
            public List<uint> PubFromIDs { get; set; }

            /// <summary>
            /// Defaults to Enabled when omitted.
            /// </summary>
            [Parameter(
                Mandatory = false)]
            public PubResourceEnabledMode EnabledMode { get; set; } = PubResourceEnabledMode.Enabled;

            /// <summary>
            /// No default, so it reaches the helper as null when not supplied.
            /// </summary>
            [Parameter]
            public RASAdminEngine.Core.OutputModels.PubMaintenanceSettings MaintenanceSettings { get; set; }
        }

        [SignalRCommand(Verb.New, Nouns.InstalledApps, typeof(NewInstalledAppsProc), typeof(NewInstalledAppsProcModel), APIVersion.v5)]
        public class NewInstalledAppsProc : BaseProcess<NewInstalledAppsProcModel>
        {
            private readonly AdminRuntimeProcessHelpers adminRuntimeProcessHelpers;

            public NewInstalledAppsProc(IContext context) : base(context)
            {
                adminRuntimeProcessHelpers = new AdminRuntimeProcessHelpers(CurrentSession);
            }

            protected override object BeginProcess()
            {
                // The empty list is written back into InputModel, so the helper never receives a
                // null PubFromIDs.
                if (InputModel.PubFromIDs == null)
                {
                    InputModel.PubFromIDs = new List<uint>();
                }

                // The argument order differs from the model's declaration order, with PublishFrom
                // and PubFromIDs ahead of ParentID and the apps. Keep it matched to the helper
                // signature.
                return adminRuntimeProcessHelpers.AddNewInstalledApps(InputModel.SiteId, InputModel.PublishFrom, 
                    InputModel.PubFromIDs, InputModel.ParentID, InputModel.PreviousID, InputModel.NewApps, 
                    InputModel.EnabledMode, InputModel.MaintenanceSettings);
            }
        }
    }
}
