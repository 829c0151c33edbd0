/*
 * Holds the parameters of the Set EnrollmentServer command and runs it through the shared
 * list-object set process for EnrollmentServer objects. The server is chosen by server name and
 * site, by Id, or from a piped EnrollmentServer. The server name is kept in the inherited m_Name,
 * the same field the other models use for object names. UpdateObject then copies only the supplied
 * changes onto the server.
 */
using System.Management.Automation;

using RASAdminEngine;
using RASAdminEngine.Processes;
using RASAdminEngine.Core;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.EnrollmentServerProc
{
    public class SetEnrollmentServerProcModel : ListObjInputModel<EnrollmentServer>
    {
        /// <summary>
        /// Server reads and writes m_Name, and its RASOptions name NewServer as the matching rename
        /// parameter, in the same way that Name and NewName pair up for custom routes.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Server", Position = 0)]
        [ValidateServer]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = "NewServer")]
        public string Server { get { return m_Name; } set { m_Name = value; } }

        [Parameter(Mandatory = false, ParameterSetName = "Server", Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [Parameter(Mandatory = true, ParameterSetName = "Id", Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get { return m_Id; } set { m_Id = value; } }

        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 0, ParameterSetName = "InputObject")]
        [RASOptions(ObjectSelector = true)]
        public new EnrollmentServer InputObject { get { return (EnrollmentServer)m_InputObject; } set { m_InputObject = value; } }

        [Parameter(Mandatory = false)]
        [ValidateServer]
        public string NewServer { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// The ParamAlias attribute ties the name PreferredBrokerId to APIVersion.v4.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [ParamAlias("PreferredBrokerId", APIVersion.v4)]
        public uint? PreferredConnectionBrokerId { get; set; }

        /// <summary>
        /// NewServer is applied only when non-empty, and Description whenever it is non-null, so an
        /// empty Description clears it. Enabled and PreferredConnectionBrokerId change only when
        /// given. For example, passing only -Enabled $false disables the server and leaves its
        /// name, description and broker as they were. Returns false on a null model.
        /// </summary>
        public override bool UpdateObject(EnrollmentServer model)
        {
            if (model == null)
                return false;

            if (!string.IsNullOrEmpty(NewServer))
                model.Server = NewServer;
            if (Description != null)
                model.Description = Description;
            if (Enabled != null)
                model.Enabled = (bool)Enabled;
            if (PreferredConnectionBrokerId != null)
                model.PreferredConnectionBrokerId = (uint)PreferredConnectionBrokerId;

            return true;
        }
    }

    [SignalRCommand("Set", "EnrollmentServer", typeof(SetEnrollmentServerProc), typeof(SetEnrollmentServerProcModel), APIVersion.v5)]
    public class SetEnrollmentServerProc : SetListObjProc<SetEnrollmentServerProcModel, EnrollmentServer>
    {
        public SetEnrollmentServerProc(Context context) : base(context, RASAdminEngine.Core.RASObject.EnrollmentServer)
        {
        }
    }
}
