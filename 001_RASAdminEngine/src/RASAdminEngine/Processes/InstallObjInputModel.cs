/*
 * Holds the install options shared by object-adding input models and turns them into InstallFlags
 * for the add call. CheckForParallelsPowerPlan can clear the power-plan option, so it has to run
 * before GetInstallFlags for that change to be reflected in the flags.
 */
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes
{
    public abstract class InstallObjInputModel<T> : BaseInputModel<T> where T : RASSerilazableObj
    {
        #region properties

        internal bool m_Install = true;
        internal bool m_RestartIfNeeded = true;
        internal bool m_AddFireWallRules = true;
        internal bool m_InstallDesktopExp = false;
        internal bool m_InstallTermServices = false;
        internal bool m_AllowRemoteConnections = false;
        internal bool m_ApplyParallelsPowerPlan = false;
        internal bool m_Takeover = false;
        internal string m_arrRDSUsersSIDs = "";

        #endregion

        internal InstallFlags GetInstallFlags()
        {
            InstallFlags flags = InstallFlags.None;
            // When m_Install is false every other option is ignored and the result is None; with
            // the defaults (install, firewall rules and restart on) the result is Install |
            // AddFWRules | RebootConditionally.
            if (m_Install)
            {
                flags |= InstallFlags.Install;

                if (m_AddFireWallRules)
                    flags |= InstallFlags.AddFWRules;

                if (m_RestartIfNeeded)
                    flags |= InstallFlags.RebootConditionally;

                if (m_InstallDesktopExp)
                    flags |= InstallFlags.InstallDesktopExp;

                if (m_AllowRemoteConnections)
                    flags |= InstallFlags.AllowRemoteConnections;

                if (m_ApplyParallelsPowerPlan)
                    flags |= InstallFlags.ApplyParallelsPowerPlan;

                if (m_InstallTermServices)
                    flags |= InstallFlags.InstalTSService;

                if (m_Takeover)
                    flags |= InstallFlags.Takeover;

                // Any non-empty SID string adds AddRDSUsers; both the empty default and null leave
                // it out.
                if (!string.IsNullOrEmpty(m_arrRDSUsersSIDs))
                    flags |= InstallFlags.AddRDSUsers;
            }

            return flags;
        }

        internal void CheckForParallelsPowerPlan(ListsProcessHelper listsProcessHelper, uint providerId)
        {
            // The provider is looked up only when the option is set, so providerId goes unused
            // otherwise.
            if (m_ApplyParallelsPowerPlan)
            {
                RASAdminEngine.Core.OutputModels.Provider.Provider provider = (RASAdminEngine.Core.OutputModels.Provider.Provider)listsProcessHelper.GetListObjByID(RASObject.Provider, providerId, false, false, 0u, false);
                // The provider kind is the top 16 bits of its Type: a Type of 0x000F0002 shifts
                // down to 15 and keeps the option, while 0x00030001 gives 3 and clears it.
                uint providerKind = (uint)provider.Type >> 16;
                if (providerKind != 15u)
                    m_ApplyParallelsPowerPlan = false;
            }
        }
    }
}
