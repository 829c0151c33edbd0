/*
 * Declares the parameters of the Get CustomRoute command and binds it, through the SignalRCommand
 * attribute, to a process built on the shared list-object get logic for CustomRoute objects. A
 * route can be picked by name and site in the "Name" set or by Id in the "Id" set. Every parameter
 * is optional and marked as an object selector, and each property reads and writes the inherited
 * m_ fields that the base process works from.
 */
using System.Management.Automation;

using RASAdminEngine;
using RASAdminEngine.Processes;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.CustomRouteProc
{
    public class GetCustomRouteProcModel : ListObjInputModel<CustomRoute>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get { return m_Name; } set { m_Name = value; } }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get { return m_Id; } set { m_Id = value; } }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    [SignalRCommand("Get", "CustomRoute", typeof(GetCustomRouteProc), typeof(GetCustomRouteProcModel), APIVersion.v5)]
    public class GetCustomRouteProc : GetListObjProc<GetCustomRouteProcModel, CustomRoute>
    {
        /// <summary>
        /// Passing RASObject.CustomRoute tells the shared base process which kind of list object to
        /// query.
        /// </summary>
        public GetCustomRouteProc(IContext context) : base(context, RASAdminEngine.Core.RASObject.CustomRoute)
        {
        }
    }
}
