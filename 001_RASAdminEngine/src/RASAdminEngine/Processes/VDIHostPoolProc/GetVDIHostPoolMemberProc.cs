/*
 * Returns either the whole member list of a VDI host pool or the single member whose Id is given.
 * The pool is first fetched by the base list-object process; this class then filters its Members
 * collection.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.VDIHostPoolProc
{
    /// <summary>
    /// Adds an optional member Id to the inherited pool selectors; it is hidden from REST.
    /// </summary>
    public class GetVDIHostPoolMemberProcModel : VDIHostPoolMemberProcModel
    {
        /// <summary>
        /// get or set Id
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint? Id { get; set; }
    }

    /// <summary>
    /// Gets Host Pool member properties
    /// </summary>
    /// <exception cref="RASOperationException"></exception>
    [SignalRCommand("Get", "VDIHostPoolMember", typeof(GetVDIHostPoolMemberProc), typeof(GetVDIHostPoolMemberProcModel), APIVersion.v5)]
    public class GetVDIHostPoolMemberProc : GetListObjProc<GetVDIHostPoolMemberProcModel, VDIHostPool>
    {
        /// <summary>
        /// Initialization
        /// </summary>
        /// <param name="context">Manager</param>
        public GetVDIHostPoolMemberProc(Context context) : base(context, RASObject.VDIHostPool) { }

        /// <summary>
        /// perform the processes
        /// </summary>
        /// <returns></returns>
        protected override Object BeginProcess()
        {
            // The base process resolves the selected pool, and its result is cast to VDIHostPool.
            var hostPool = (VDIHostPool)base.BeginProcess();

            // Filtering happens only when Id was supplied.
            if (this.InputModel.Id != null)
            {
                // Linear scan that returns the first member whose Id equals the requested one.
                foreach (var member in hostPool.Members.Members)
                {
                    if (this.InputModel.Id == member.Id)
                        return member;
                }

                // When no member has that Id, the result is null rather than an error.
                return null;
            }
            else
            {
                // Without an Id, a null Members container is reported as an error instead of
                // returning null.
                if (hostPool.Members == null)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_VDIHOSTPOOL_MEMBERS_EMPTY);

                // The full member list is returned as it stands.
                return hostPool.Members.Members;
            }
        }
    }
}
