/*
 * Releases every object the session holds locked. The public BeginProcess(model) returns null at
 * once when the session reports no locked objects, and otherwise passes to the base
 * implementation. The protected BeginProcess walks two lists, base objects unlocked through
 * CommonProcessHelper.UnlockObj and generic objects through Unlock, and returns null.
 */
using System.Management.Automation;
using System.Collections.Generic;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.SignalRProc
{
    public class CleanupLockedSettingsProc : BaseProcess
    {
        protected CommonProcessHelper CommonProcessHelper { get; private set; }

        public CleanupLockedSettingsProc(IContext context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        public override object BeginProcess(IInputModel model)
        {
            // Empty check first, so an idle session does no list fetching at all.
            if (CurrentSession.AreLockedObjsEmpty())
            {
                return null;
            }

            return base.BeginProcess(model);
        }

        protected override object BeginProcess()
        {
            // Scalable stuff
            List<RASBaseObj> allLockedBaseObj = CurrentSession.GetLockedBaseObjList(false);

            // A null list is skipped, treated the same as having no locked objects of that kind.
            if (allLockedBaseObj != null)
            {
                foreach (RASBaseObj obj in allLockedBaseObj)
                {
                    // The "as" cast yields null for base objects that are not RASListObj, and that
                    // value goes to UnlockObj as it is.
                    CommonProcessHelper.UnlockObj(obj as RASListObj);
                }
            }

            // Scalable generic
            List<RASBaseGenericObj> allLockedBaseGenericObj = CurrentSession.GetLockedBaseGenericObjList(false);

            if (allLockedBaseGenericObj != null)
            {
                foreach (RASBaseGenericObj obj in allLockedBaseGenericObj)
                {
                    // Generic objects are unlocked directly, without a type conversion.
                    CommonProcessHelper.Unlock(obj);
                }
            }

            return null;
        }
    }
}
