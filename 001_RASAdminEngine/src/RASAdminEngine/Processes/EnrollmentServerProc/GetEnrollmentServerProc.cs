/*
 * Declares the input model and the process for the Get command on enrollment servers, registered
 * through SignalRCommand for API v5. The model lets a caller select servers in one of two ways: by
 * Server name with an optional SiteId, or by Id. These properties read and write inherited fields,
 * so the generic list base sees them as its name, site and id selectors. The process adds no logic
 * of its own, because GetListObjProc does the lookup, typed to EnrollmentServer.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.EnrollmentServerProc
{
    public class GetEnrollmentServerProcModel : ListObjInputModel<EnrollmentServer>
    {
        [Parameter(Position = 0, ParameterSetName = ParameterSet.Server, Mandatory = false)]
        [ValidateServer]
        [RASOptions(ObjectSelector = true)]
        public string Server { get { return m_Name; } set { m_Name = value; } }

        /// <summary>Enrollment server site id</summary>
        [Parameter(ParameterSetName = ParameterSet.Server, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        /// <summary>Enrollment server record identifier</summary>
        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get { return m_Id; } set { m_Id = value; } }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Name;
        }
    }

    [SignalRCommand(SignalRCommand.Get, SignalRCommand.EnrollmentServer, typeof(GetEnrollmentServerProc), typeof(GetEnrollmentServerProcModel), APIVersion.v5)]
    public class GetEnrollmentServerProc : GetListObjProc<GetEnrollmentServerProcModel, EnrollmentServer>
    {
        /// <summary>
        /// Passing RASObject.EnrollmentServer tells the shared base which kind of list object to
        /// query.
        /// </summary>
        public GetEnrollmentServerProc(IContext context) : base(context, RASObject.EnrollmentServer)
        {
        }
    }
}
