/*
 * Builds a status snapshot of an AVD workspace: the parameterless constructor leaves every field
 * unset, and the second copies the identity, connection, warm-up and session fields one by one
 * from the AVDWorkspace it receives.
 */
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    internal partial class AVDWorkspaceStatus: RASBaseObjWithTableId
    {
            #region construction
        public AVDWorkspaceStatus() : base ()
        {
        }

        /// <summary>
        /// A null workspace fails with a NullReferenceException on the first read of ws.Id.
        /// </summary>
        public AVDWorkspaceStatus(AVDWorkspace ws) : base()
        {
            Id = ws.Id;
            Name = ws.Name;
            FriendlyName = ws.FriendlyName;
            URL = ws.URL;
            AllowApplicationsFromIWA = ws.AllowApplicationsFromIWA;
            UserGroups = ws.UserGroups;
            CdnURL = ws.CdnURL;
            ConnectionType = ws.ConnectionType;
            IsCloudOwned = ws.IsCloudOwned;
            ResourceType = ws.ResourceType;
            WarmupSize = ws.WarmupSize;
            SessionCount = ws.SessionCount;
            Status = ws.Status;
            UserSessions = ws.UserSessions;
        }

        #endregion
    }
}
