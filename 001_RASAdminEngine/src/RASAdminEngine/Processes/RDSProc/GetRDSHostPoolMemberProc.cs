/*
 * Lists the RDS hosts that belong to one host pool. The model maps pool-specific parameter names
 * onto the base list-object fields (m_Name, m_SiteId, m_Id, m_InputObject), so the inherited
 * GetListObjProc lookup can select the pool by name and site, by id, or by a piped pool.
 * BeginProcess first lets the base resolve the pool. It then fetches each host id stored in the
 * pool and returns them as a list of RDSHost.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using System.Collections.Generic;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using System.Management.Automation.Runspaces;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using static RASAdminEngine.Core.Interfaces.APIVersion;

namespace RASAdminEngine.Processes.RDSProc
{
    public class GetRDSHostPoolMemberProcModel : ListObjInputModel<RDSHostPool>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public new string HostPoolName { get { return m_Name; } set { m_Name = value; } }

        [Parameter(ParameterSetName = "Name", Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint HostPoolId { get { return m_Id; } set { m_Id = value; } }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [RASOptions(ObjectSelector = true)]
        public new RDSHostPool HostPoolObject { get { return (RDSHostPool)m_InputObject; } set { m_InputObject = value; } }

        /// <see cref="BaseInputModel.DefaultParameterSetName()" />
        public override string DefaultParameterSetName() => "Name";
    }

    /// <summary>
    /// Processor class to Get an RDSHostPool based on provided parameters
    /// </summary>
    [SignalRCommand("Get", "RDSHostPoolMember", typeof(GetRDSHostPoolMemberProc), typeof(GetRDSHostPoolMemberProcModel), v5)]
    public class GetRDSHostPoolMemberProc : GetListObjProc<GetRDSHostPoolMemberProcModel, RDSHostPool>
    {
        /// <summary>
        /// Matches the "Name" value returned by the model's DefaultParameterSetName.
        /// </summary>
        public const string ParameterSet_Name = "Name";
        /// <summary>
        /// The base is told to look up RDSHostPool objects; the member hosts are fetched separately
        /// below as RASObject.RDSHost.
        /// </summary>
        public GetRDSHostPoolMemberProc(Context context) : base(context, RASObject.RDSHostPool)
        {
        }

        protected override object BeginProcess()
        {
            // The base result is cast to a single RDSHostPool, so this path relies on the
            // selection yielding one pool. A result of any other type makes the cast throw
            // InvalidCastException.
            var hostPool = (RDSHostPool)base.BeginProcess();
            // When no pool matches, the command returns null rather than an empty list.
            if (hostPool == null)
                return null;

            var members = new List<RDSHost>();
            // Each id costs a separate lookup, and results keep the order of RDSIds. A pool with
            // no ids returns an empty list.
            foreach (uint host in hostPool.RDSIds)
                members.Add((RDSHost)ListsProcessHelper.GetListObjByID(RASObject.RDSHost, host));

            return members;
        }
    }
}
