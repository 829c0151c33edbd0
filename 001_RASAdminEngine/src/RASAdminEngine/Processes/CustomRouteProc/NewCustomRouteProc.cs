/*
 * Collects the values for creating a custom route and hands them to the shared list-object create
 * process together with RASObject.CustomRoute. UpdateObject is where the bound parameters reach a
 * CustomRoute instance. The defaults set here (enabled, port 80, SSL port 443) apply whenever a
 * parameter is left out.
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
    public class NewCustomRouteProcModel : ListObjInputModel<CustomRoute>
    {
        /// <summary>
        /// Clears the inherited m_Install flag on every new instance, before any parameter is
        /// bound.
        /// </summary>
        public NewCustomRouteProcModel()
        {
            m_Install = false;
        }

        [Parameter(Mandatory = true, ParameterSetName = "Name", Position = 0)]
        [ValidateLength]
        public new string Name { get { return m_Name; } set { m_Name = value; } }

        [Parameter(Mandatory = false, ParameterSetName = "Name", Position = 1)]
        [ValidateRange]
        public new uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateAddress]
        public string PublicAddress { get; set; }

        [Parameter(Mandatory = false)]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Port must lie in 0 to 65535 and is 80 when omitted; SSLPort below follows the same range
        /// with 443 as its default.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 65535)]
        public uint Port { get; set; } = 80;

        [Parameter(Mandatory = false)]
        [ValidateRange(0, 65535)]
        public uint SSLPort { get; set; } = 443;

        public override string DefaultParameterSetName()
        {
            return "Name";
        }

        /// <summary>
        /// Returns false on a null model; otherwise it overwrites six fields unconditionally, so
        /// omitted parameters carry their defaults. For example, no -Port gives model.Port = 80,
        /// and an omitted Description writes null. SiteId is not copied onto the route here.
        /// </summary>
        public override bool UpdateObject(CustomRoute model)
        {
            if (model == null)
                return false;

            model.Enabled = Enabled;
            model.Name = Name;
            model.Description = Description;
            model.PublicAddress = PublicAddress;
            model.Port = Port;
            model.SSLPort = SSLPort;
            return true;
        }
    }

    [SignalRCommand("New", "CustomRoute", typeof(NewCustomRouteProc), typeof(NewCustomRouteProcModel), APIVersion.v5)]
    public class NewCustomRouteProc : NewListObjProc<NewCustomRouteProcModel, CustomRoute>
    {
        public NewCustomRouteProc(Context context) : base(context, RASAdminEngine.Core.RASObject.CustomRoute)
        {
        }
    }
}
