/*
 * Adds RDS servers to an RDS group in two passes. The first switch resolves each requested server,
 * by name within a site or by Id. It rejects any server that is missing or was created from a RAS
 * template, and records the accepted Ids in the input model's m_ValidRDSIds. The second switch
 * locates the group by name, by a piped group object or by Id, and hands the same input model to
 * the group-members update helper. The validation pass has to run first, because the update only
 * sees the Ids that pass collected.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSProc
{
    public class AddRDSGroupMemberProc : BaseProcess<AddRDSGroupMemberProcModel>
    {
        /// <summary>
        /// Built from the current session in the constructor; every server lookup and the final
        /// group update go through this helper.
        /// </summary>
        private ListsProcessHelper ListsProcessHelper;
        public AddRDSGroupMemberProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        #region BeginProcess
        protected override object BeginProcess()
        {
            switch(InputModel.ParameterSetName)
            {
                case ParameterSets.GroupNameWithRDSServer:
                case ParameterSets.GroupObjectWithRDSServer:
                    // The name lookup is scoped by SiteId; the object and Id branches below look
                    // servers up by Id alone.
                    RDS l_RDS = (RDS)this.ListsProcessHelper.GetListObjByName(RASObjects.RDS, InputModel.SiteId, InputModel.RDSServer, false);

                    if (l_RDS == null)
                        throw new RASOperationException("An invalid RDS found.", RASErrorCategory.InvalidOperation);

                    // A nonzero RASTemplateId marks a server created from a RAS template, and a
                    // single such server aborts the whole call before any group is changed.
                    if(l_RDS.RASTemplateId != 0)
                        throw new RASOperationException("An invalid RDS found - RDS servers created from RAS Templates cannot be added to a group manually.", RASErrorCategory.InvalidOperation);

                    InputModel.m_ValidRDSIds.Add(l_RDS.Id);
                    break;
                case ParameterSets.GroupNameWithRDSObject:
                case ParameterSets.GroupObjectWithRDSObject:
                    // Each piped RDS object is looked up again by its Id rather than used as
                    // given, so the checks run against the server's current state; the first
                    // invalid entry throws and nothing is updated.
                    foreach (RDS l_RDSObject in InputModel.RDSObject)
                    {
                        RDS l_CurrentRDS = (RDS)this.ListsProcessHelper.GetListObjByID(RASObjects.RDS, l_RDSObject.Id, false);

                        if (l_CurrentRDS == null)
                            throw new RASOperationException("An invalid RDS found.", RASErrorCategory.InvalidOperation);

                        if (l_CurrentRDS.RASTemplateId != 0)
                            throw new RASOperationException("An invalid RDS found - RDS servers created from RAS Templates cannot be added to a group manually.", RASErrorCategory.InvalidOperation);

                        InputModel.m_ValidRDSIds.Add(l_CurrentRDS.Id);
                    }
                    break;
                case ParameterSets.GroupIDWithRDSID:
                    foreach (uint l_RDSId in InputModel.RDSIds)
                    {
                        RDS l_CurrentRDS = (RDS)this.ListsProcessHelper.GetListObjByID(RASObjects.RDS, l_RDSId, false);

                        if (l_CurrentRDS == null)
                            throw new RASOperationException("An invalid RDS found.", RASErrorCategory.InvalidOperation);

                        if (l_CurrentRDS.RASTemplateId != 0)
                            throw new RASOperationException("An invalid RDS found - RDS servers created from RAS Templates cannot be added to a group manually.", RASErrorCategory.InvalidOperation);

                        InputModel.m_ValidRDSIds.Add(l_CurrentRDS.Id);
                    }
                    break;
                // Reached only when the parameter set name matches none of the five cases.
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            switch (InputModel.ParameterSetName)
            {
                case ParameterSets.GroupNameWithRDSServer:
                case ParameterSets.GroupNameWithRDSObject:
                    // The group is found by name within SiteId; the group-object and Id branches
                    // below use only an Id.
                    ListsProcessHelper.UpdateRDSGroupMembersByName(InputModel, RASObjects.RDSGroup, InputModel.SiteId, InputModel.GroupName,false,false);
                    break;
                case ParameterSets.GroupObjectWithRDSServer:
                case ParameterSets.GroupObjectWithRDSObject:
                    ListsProcessHelper.UpdateRDSGroupMembersByID(InputModel, RASObjects.RDSGroup, InputModel.GroupObject.Id, false, false);
                    break;
                case ParameterSets.GroupIDWithRDSID:
                    ListsProcessHelper.UpdateRDSGroupMembersByID(InputModel, RASObjects.RDSGroup, InputModel.GroupId,false,false);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            // Nothing is returned on success; failures surface as exceptions.
            return null;
        }
        #endregion
    }
}
