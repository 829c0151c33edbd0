/*
 * Asks the remote session to install the guest agent on one VM through a given provider. A null or
 * empty VM ID is rejected before any server call, and a siteId of 0 is replaced with the session's
 * current site. A failed return code becomes an exception naming the VM, with the server's error
 * text attached.
 */
using System;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// This class provide the process helper methods for VDIHostPoolMember - Added for RASAdmin/PSEngine v21.2 release
    /// </summary>
    public class VDIHostPoolMemberProcessHelper : ListsProcessHelper
    {
        public VDIHostPoolMemberProcessHelper(IRemoteSettings session) : base(session) { }

        #region Internal methods used for process methods
        internal void InstallAgent(uint providerId, string username, string password, string vmId, uint siteId, InstallFlags flags)
        {
            if (String.IsNullOrEmpty(vmId)) { throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_VMID_CANNOT_BE_NULL); } 
            if (siteId == 0) { siteId = CurrentSession.GetCurrentSiteId(); }

            string err = "";
            uint retVal = CurrentSession.InstallAgent(siteId, providerId, flags, username, password, vmId, ref err);
            // err is filled by the session call and is surfaced only when the call fails.
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_INSTALL_GUEST_AGENT_ON_VM, vmId, err);
        }
        #endregion

    }
}
