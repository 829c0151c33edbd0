/*
 * Defines how the Remove CustomRoute command picks the route to delete: by name and optional site,
 * by Id, or from a CustomRoute passed down the pipeline. The deletion runs through the shared
 * list-object remove process. The only custom step is in BeginProcess, which clears the model's
 * uninstall flag before the base logic runs.
 */
using System.Management.Automation;

using RASAdminEngine;
using RASAdminEngine.Processes;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.CustomRouteProc
{
    public class RemoveCustomRouteProcModel : ListObjInputModel<CustomRoute>
    {
        [Parameter(Mandatory = true, ParameterSetName = "Name", Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public new string Name { get { return m_Name; } set { m_Name = value; } }

        [Parameter(Mandatory = false, ParameterSetName = "Name", Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [Parameter(Mandatory = true, ParameterSetName = "Id", Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get { return m_Id; } set { m_Id = value; } }

        /// <summary>
        /// The getter casts the inherited m_InputObject back to CustomRoute, so it yields the route
        /// object piped in through this set.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 0, ParameterSetName = "InputObject")]
        [RASOptions(ObjectSelector = true)]
        public new CustomRoute InputObject { get { return (CustomRoute)m_InputObject; } set { m_InputObject = value; } }

        /// <summary>
        /// With "Id" as the default set, PowerShell falls back to selecting by Id when the given
        /// arguments fit more than one set.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    [SignalRCommand("Remove", "CustomRoute", typeof(RemoveCustomRouteProc), typeof(RemoveCustomRouteProcModel), APIVersion.v5)]
    public class RemoveCustomRouteProc : RemoveListObjProc<RemoveCustomRouteProcModel, CustomRoute>
    {
        public RemoveCustomRouteProc(Context context) : base(context, RASAdminEngine.Core.RASObject.CustomRoute)
        {
        }

        /// <summary>
        /// m_Uninstall is forced to false on each run and must be set before base.BeginProcess,
        /// which carries out the removal with this model; the base result is returned unchanged.
        /// </summary>
        protected override object BeginProcess()
        {
            InputModel.m_Uninstall = false;
            return base.BeginProcess();
        }
    }
}
