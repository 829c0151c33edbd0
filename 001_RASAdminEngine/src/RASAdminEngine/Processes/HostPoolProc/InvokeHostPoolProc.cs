/*
 * Runs a host-creation command on an RDS, VDI or AVD host pool, after checking that the pool is
 * provisioned from a template. PreProcess picks which table to read. The base BeginProcess
 * supplies the pool object. The override then dispatches RecreateHosts or CreateHosts to a
 * ListsProcessHelper and returns null.
 */
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.HostPoolProc
{
    [SignalRCommand("Invoke", "HostPool", typeof(InvokeHostPoolProc), typeof(InvokeHostPoolProcModel), APIVersion.v5)]
    public class InvokeHostPoolProc : GetListObjProc<InvokeHostPoolProcModel, RASListObj>
    {
        private readonly ListsProcessHelper listsProcessHelper;

        /// <summary>
        /// Starts with RASObject.NoTable; the real table is set in PreProcess from ObjType.
        /// </summary>
        public InvokeHostPoolProc(Context context) : base(context, RASObject.NoTable)
        {
            listsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        private bool IsHostPoolTemplated(RASListObj hostPool)
        {
            // Each pool type marks templating differently: an RDS pool by a nonzero RASTemplateId,
            // VDI and AVD pools by a Template provisioning type. Any other ObjType counts as not
            // templated.
            return InputModel.ObjType switch
            {
                HostPoolObjType.RDSHostPool => ((RDSHostPool)hostPool).RASTemplateId != 0,
                HostPoolObjType.VDIHostPool => ((VDIHostPool)hostPool).ProvisioningType == ProvisioningType.Template,
                HostPoolObjType.AVDHostPool => ((AVDHostPool)hostPool).Configuration.ProvisioningType == ProvisioningType.Template,
                _ => false
            };
        }

        protected override void PreProcess()
        {
            if (InputModel.m_InputObject is not null)
            {
                // A piped object sets the pool type from its own table Id and copies its site and
                // Id into the model, replacing any selectors given.
                InputModel.ObjType = (HostPoolObjType)InputModel.m_InputObject.GetDBTableID();
                // Rejects table Ids with no matching HostPoolObjType member, so only known pool
                // types go on.
                if (!Enum.IsDefined(typeof(HostPoolObjType), InputModel.ObjType))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJ_TYPE);
                InputModel.m_SiteId = InputModel.m_InputObject.GetObjectSiteId();
                InputModel.m_Id = InputModel.m_InputObject.Id;
            }
            // Casts by numeric value, so the base lookup reads the table whose RASObject value
            // equals the HostPoolObjType value.
            m_TableId = (RASObject)InputModel.ObjType;
        }

        protected override object BeginProcess()
        {
            RASListObj hostPool = (RASListObj)base.BeginProcess();
            if (!IsHostPoolTemplated(hostPool))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_INVALID_HOSTPOOL_PROVISIONINGTYPE);
            if (hostPool is not null)
            {
                switch (InputModel.Command)
                {
                    case HostPoolCmd.RecreateHosts:
                        listsProcessHelper.RecreateHosts((RASObject)InputModel.ObjType, hostPool.GetObjectSiteId(), hostPool.Id);
                        break;
                    case HostPoolCmd.CreateHosts:
                        // Besides the site and Id, CreateHosts also passes the pool's name and the
                        // requested number of hosts.
                        listsProcessHelper.CreateAndAddHostsToHostPool((RASObject)InputModel.ObjType, hostPool.m_Name, hostPool.GetObjectSiteId(), hostPool.Id, InputModel.NoOfHostsToCreate);
                        break;
                    default:
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_INVALID_COMMAND, InputModel.Command);
                }
            }
            return null;
        }
    }

}
