/*
 * Removes one or more RDS servers from an RDS group in two passes over the parameter set name. The
 * first pass looks up each requested server in the current server list. It rejects any server that
 * is missing or was created from a RAS template, and adds each accepted id to the input model's
 * m_ValidRDSIds list. The second pass passes that same model to a group update by group name or
 * group id, so the list built in the first pass is what the update receives.
 */
using System;
using System.Linq;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSProc
{
    public class RemoveRDSGroupMemberProc:BaseProcess<RemoveRDSGroupMemberProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;
        public RemoveRDSGroupMemberProc(Context context) : base(context)
        {
            // One helper, bound to the current session, serves both the validation lookups and the
            // group update.
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }
        protected override Object BeginProcess()
        {
            switch (InputModel.ParameterSetName) 
            {
                case "GroupNameWithRDSServer":
                case "GroupObjectWithRDSServer":
                    // A server given by name is looked up within SiteId, which stays null when the
                    // caller gives no site.
                    var TmpResult = (RDS) ListsProcessHelper.GetListObjByName(RASObjects.RDS, InputModel.SiteId,
                        InputModel.RDSServer,false);

                    if (TmpResult == null)
                        throw new RASOperationException("An invalid RDS found.", RASErrorCategory.InvalidOperation);
                
                    // A nonzero RASTemplateId marks a server created from a template; such a
                    // member makes the whole call throw.
                    if (TmpResult.RASTemplateId != 0)
                        throw new RASOperationException("An invalid RDS found - RDS servers created from RAS Templates cannot be removed from a group manually.", RASErrorCategory.InvalidOperation);
                
                    InputModel.m_ValidRDSIds.Add(TmpResult.Id);
                break;

                case "GroupNameWithRDSObject":
                case "GroupObjectWithRDSObject":
                    // Each passed RDS object is fetched again by its Id, so the checks use the
                    // current server state rather than the object's copy. For objects with ids 5
                    // and 7 that both pass, m_ValidRDSIds ends up holding 5 and 7. If 7 fails, the
                    // exception ends the call before any group update runs.
                    foreach (var objItem in InputModel.RDSObject)
                    {
                        var TmpResult2 = (RDS)ListsProcessHelper.GetListObjByID(RASObjects.RDS, objItem.Id, false);
                        
                        if (TmpResult2 == null)
                            throw new RASOperationException("An invalid RDS found.", RASErrorCategory.InvalidOperation);

                        if (TmpResult2.RASTemplateId != 0)
                            throw new RASOperationException("An invalid RDS found - RDS servers created from RAS Templates cannot be removed from a group manually.", RASErrorCategory.InvalidOperation);
                        
                        InputModel.m_ValidRDSIds.Add(TmpResult2.Id);
                    }
                    break;
                case "GroupIDWithRDSID":
                        var TmpResult3 = (RDS) ListsProcessHelper.GetListObjByID(RASObjects.RDS, InputModel.RDSId, false);

                        if (TmpResult3 == null)
                            throw new RASOperationException("An invalid RDS found.", RASErrorCategory.InvalidOperation);
                        if (TmpResult3.RASTemplateId != 0)
                            throw new RASOperationException("An invalid RDS found - RDS servers created from RAS Templates cannot be removed from a group manually.", RASErrorCategory.InvalidOperation);
                        InputModel.m_ValidRDSIds.Add(TmpResult3.Id);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name",RASErrorCategory.InvalidArgument);
            }

            // This switch runs only when every server passed the first one, since any failure
            // there throws first.
            switch (InputModel.ParameterSetName)
            {
                case "GroupNameWithRDSServer":
                case "GroupNameWithRDSObject":
                    ListsProcessHelper.UpdateRDSGroupMembersByName(InputModel, RASObjects.RDSGroup, InputModel.SiteId, InputModel.GroupName, false, true);
                break;
                case "GroupObjectWithRDSServer":
                case "GroupObjectWithRDSObject":
                    // The group object's Id is used directly, while the group name case also
                    // passes SiteId to scope the lookup.
                    ListsProcessHelper.UpdateRDSGroupMembersByID(InputModel, RASObjects.RDSGroup,
                        InputModel.GroupObject.Id, false, true);
                break;
                case "GroupIDWithRDSID":
                    ListsProcessHelper.UpdateRDSGroupMembersByID(InputModel, RASObjects.RDSGroup,
                        InputModel.GroupId, false, true);
                break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name",RASErrorCategory.InvalidArgument);
            }
            // No output object is produced; success is shown only by the absence of an exception.
            return null;
        }
    }
}
