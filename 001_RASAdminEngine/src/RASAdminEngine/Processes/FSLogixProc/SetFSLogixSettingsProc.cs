/*
 * Applies FSLogix feature settings to a site. BeginProcess takes the settings object held under
 * the caller's lock from the session, or otherwise loads the site's current settings. It then lets
 * the input model change them and saves them with SetDefaultListObject. On any failure inside the
 * try block, the settings object is unlocked before the error leaves.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.UserProfile;
using System.Security.Cryptography;

namespace RASAdminEngine.Processes.FSLogixProc
{
    [SignalRCommand(SignalRCommand.Set, SignalRCommand.FSLogixSettings, typeof(SetFSLogixSettingsProc), typeof(SetFSLogixSettingsProcModel), APIVersion.v5)]
    public class SetFSLogixSettingsProc : BaseProcess<SetFSLogixSettingsProcModel>
    {
        protected ListsProcessHelper ListsProcessHelper { get; private set; }

        public SetFSLogixSettingsProc(Core.Interfaces.IContext context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            FSLogixFeaturesSettings settingsObj = new FSLogixFeaturesSettings();

            // The lookup key is the settings object's unique identifier. A null result means
            // nothing is held under this lock and site.
            RASBaseGenericObj tmp = CurrentSession.GetLockedBaseGenericObj(InputModel.GetAPLock(), settingsObj.GetUniqueObjectIdentifier(), InputModel.SiteId);

            if (tmp != null)
                settingsObj = (FSLogixFeaturesSettings)tmp;

            try
            {
                // Only an object not found under the lock is loaded here, so values already held
                // under the lock are edited rather than replaced by a fresh load.
                if (tmp == null)
                    ListsProcessHelper.GetDefaultListObject(settingsObj, InputModel.SiteId, true, true);
                
                InputModel.UpdateObject(settingsObj);

                ListsProcessHelper.SetDefaultListObject(settingsObj, InputModel.SiteId, InputModel.APLock);
            }
            catch (RASException)
            {
                // RAS errors pass through unchanged. Other exceptions are wrapped below with
                // IDS_ERROR_OCCURRED, keeping the original as the inner exception.
                ListsProcessHelper.UnlockDefaultListObject(settingsObj);
                throw;
            }
            catch (System.Exception ex)
            {
                ListsProcessHelper.UnlockDefaultListObject(settingsObj);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, ex);
            }

            return null;
        }
    }
}
