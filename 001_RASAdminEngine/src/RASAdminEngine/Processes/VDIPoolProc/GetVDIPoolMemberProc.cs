/*
 * Reads the members of a VDI pool. The pool is found by name within a site or by Id. The call then
 * returns either the whole Members collection or, when a member Id is given, just the one matching
 * member. The class derives from VDIPoolMemberProc but overrides BeginProcess, so the inherited
 * update path is not used.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class GetVDIPoolMemberProc : VDIPoolMemberProc<GetVDIPoolMemberProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;
        public GetVDIPoolMemberProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }


        protected override Object BeginProcess()
        {
            VDIPool l_VDIPool;
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    l_VDIPool = (VDIPool)ListsProcessHelper.GetListObjByName(RASObjects.VDIPool, InputModel.SiteId, InputModel.VDIPoolName,false);
                    break;
                case "Id":
                case "InputObject":
                    uint l_VDIPoolId;
                    // "Id" and "InputObject" share one branch: a piped pool object's Id wins,
                    // otherwise VDIPoolId is used.
                    if (InputModel.InputObject != null)
                        l_VDIPoolId = InputModel.InputObject.Id;
                    else
                        l_VDIPoolId = InputModel.VDIPoolId;

                    l_VDIPool = (VDIPool)ListsProcessHelper.GetListObjByID(RASObjects.VDIPool, l_VDIPoolId, false);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            if (InputModel.Id != null)
            {
                // A linear scan that stops at the first member with a matching Id; if none
                // matches, the call returns null rather than throwing.
                foreach (VDIPoolMember l_VDIPoolMember in l_VDIPool.Members)
                {
                    //Member found
                    if (InputModel.Id == l_VDIPoolMember.Id)
                        return l_VDIPoolMember;
                }
                return null;
            }
            return l_VDIPool.Members;
        }
    }
}
