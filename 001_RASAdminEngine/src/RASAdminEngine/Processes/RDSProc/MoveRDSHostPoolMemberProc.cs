/*
 * Moves RDS hosts into an RDS host pool, and is registered as the "Move" command for
 * "RDSHostPoolMember". BeginProcess makes two passes over the parameter set name. The first pass
 * finds each requested host by server name, supplied object or ID. It rejects missing hosts and
 * hosts with a nonzero RASTemplateId, and adds the IDs of the rest to the model's m_ValidRDSIds.
 * The second pass picks the target pool by name within a site or by ID, and passes the model to
 * ListsProcessHelper to update pool membership. A rejected host throws before the update, so that
 * call is never reached for a request with any invalid host.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.RDSProc;
using System;
using System.Globalization;

namespace RASAdminEngine.Processes.RDSProc
{
    [SignalRCommand("Move", "RDSHostPoolMember", typeof(MoveRDSHostPoolMemberProc), typeof(MoveRDSHostPoolMemberProcModel), APIVersion.v5)]
    public class MoveRDSHostPoolMemberProc : BaseProcess<MoveRDSHostPoolMemberProcModel>
    {
        public const string ParameterSet_HostPoolNameWithRDSServer = "HostPoolNameWithRDSServer";
        private readonly ListsProcessHelper ListsProcessHelper;
        /// <summary>
        /// Exposes the base model as dynamic, so members of the concrete model type such as
        /// ParameterSetName, RDSObject and m_ValidRDSIds are bound at run time.
        /// </summary>
        protected dynamic InputModel => Convert.ChangeType(base.InputModel, base.InputModel.GetType(), CultureInfo.CurrentCulture);

        public MoveRDSHostPoolMemberProc(Context context) : base(context)
        {
            // The helper is bound to the session that is current when the process is constructed.
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // In this validation pass, each known set either adds the accepted host IDs to
            // m_ValidRDSIds or throws; an unknown set name throws InvalidArgument.
            switch (InputModel.ParameterSetName)
            {
                case "HostPoolNameWithRDSServer":
                case "HostPoolObjectWithRDSServer":
                case "HostPoolIDWithRDSServer":
                    // A single host is looked up by its name within SiteId.
                    RDSHost currentRDSHost = (RDSHost)ListsProcessHelper.GetListObjByName(Core.RASObject.RDSHost, InputModel.SiteId, InputModel.RDSServer, false);

                    if (currentRDSHost == null)
                        throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_RDS_HOST_NOT_FOUND);

                    // Hosts that carry a nonzero RASTemplateId are refused with InvalidData.
                    if (currentRDSHost.RASTemplateId != 0)
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_RDS_HOST_NOT_FOUND);

                    InputModel.m_ValidRDSIds.Add(currentRDSHost.Id);
                    break;
                case "HostPoolNameWithRDSObject":
                case "HostPoolObjectWithRDSObject":
                    foreach (RDSHost rdsHost in InputModel.RDSObject)
                    {
                        // Only the Id of each supplied object is used; the host is fetched again
                        // by that ID, so the object's other fields are not trusted.
                        RDSHost currentRdsHost = (RDSHost)ListsProcessHelper.GetListObjByID(Core.RASObject.RDSHost, rdsHost.Id, false, false, 0, false);

                        if (currentRdsHost == null)
                            throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_RDS_HOST_NOT_FOUND);

                        if (currentRdsHost.RASTemplateId != 0)
                            throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_RDS_HOST_NOT_FOUND);

                        InputModel.m_ValidRDSIds.Add(currentRdsHost.Id);
                    }
                    break;
                case "HostPoolIDWithRDSID":
                    // Each ID gets the same checks. The first failure ends the loop: IDs added
                    // before it stay in m_ValidRDSIds, but no update is made.
                    foreach (uint id in InputModel.RDSIds)
                    {
                        RDSHost currentRdsHost = (RDSHost)ListsProcessHelper.GetListObjByID(Core.RASObject.RDSHost, id, false, false, 0, false);

                        if (currentRdsHost == null)
                            throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_RDS_HOST_NOT_FOUND);

                        if (currentRdsHost.RASTemplateId != 0)
                            throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_RDS_HOST_NOT_FOUND);

                        InputModel.m_ValidRDSIds.Add(currentRdsHost.Id);
                    }
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            switch (InputModel.ParameterSetName)
            {
                case "HostPoolNameWithRDSServer":
                case "HostPoolNameWithRDSObject":
                    // Sets that name the pool find it by HostPoolName inside SiteId.
                    ListsProcessHelper.UpdateRDSHostPoolMembersByName(InputModel, Core.RASObject.RDSHostPool, InputModel.SiteId, InputModel.HostPoolName, false);
                    break;
                case "HostPoolObjectWithRDSServer":
                case "HostPoolObjectWithRDSObject":
                case "HostPoolIDWithRDSServer":
                case "HostPoolIDWithRDSID":
                    // Object sets use the object's Id, and ID sets fall back to HostPoolId. For
                    // example, HostPoolIDWithRDSID with a null HostPoolObject and HostPoolId 5
                    // updates pool 5.
                    uint i_id = (InputModel.HostPoolObject == null) ? InputModel.HostPoolId : InputModel.HostPoolObject.Id;
                    ListsProcessHelper.UpdateRDSHostPoolMembersByID(InputModel, Core.RASObject.RDSHostPool, i_id, false);
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // The move produces no output object.
            return null;
        }
    }
}
