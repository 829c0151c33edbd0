/*
 * Provides the shared write path for FSLogix set and remove commands. Each derived model's
 * UpdateObject edits one FSLogixSettings object, and this class finds that object and saves its
 * owner back. PreProcess first extracts input-object data typed by FSLogixServerObjType.
 * BeginProcess then routes by parameter set. Name, Id and InputObject sets go through the base
 * list update, which this class customises through UpdateRASBaseObj. Default sets go to the
 * default-settings path. There, VDI defaults are handled locally, and every other default type
 * goes through UpdateRASGenericObj and the UpdateRASBaseGenericDefaultObj override.
 */
using System;
using System.Security;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SubListObjProc;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class BaseSetFSLogixProc<T> : SetSubListObjProc<T, Core.OutputModels.UserProfile.FSLogixSettings> where T : BaseSetFSLogixProcModel
    {
        protected VDIProcessHelper VDIProcessHelper { get; private set; }

        public BaseSetFSLogixProc(IContext context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        private void UpdateFSLogixSettingsOfRDSDef()
        {
            RDSDefaultSiteSettings rDSDefSetting = new RDSDefaultSiteSettings();
            RASBaseGenericObj returnedObj = CurrentSession.GetLockedBaseGenericObj(InputModel.GetAPLock(), rDSDefSetting.GetUniqueObjectIdentifier(), InputModel.SiteId);
            if (returnedObj != null) rDSDefSetting = (RDSDefaultSiteSettings)returnedObj;

            try
            {
                if (returnedObj == null)
                    VDIProcessHelper.GetDefaultListObject(rDSDefSetting, InputModel.SiteId, true, true);

                InputModel.UpdateObject(rDSDefSetting.FSLogix);
                VDIProcessHelper.SetDefaultListObject(rDSDefSetting, InputModel.SiteId, InputModel.APLock);
            }
            catch (RASException)
            {
                VDIProcessHelper.UnlockDefaultListObject(rDSDefSetting);
                throw;
            }
            catch (Exception ex)
            {
                VDIProcessHelper.UnlockDefaultListObject(rDSDefSetting);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, ex);
            }
        }

        /// <summary>
        /// Updates the FSLogix section of the site's VDI default settings. It prefers an object
        /// already locked for this session and loads one through the helper only when none is
        /// returned. The edited object is then saved with the caller's lock setting. On any failure
        /// the table is unlocked before the exception leaves. A RASException keeps its type; any
        /// other exception is wrapped as AdminEngine_InvalidResult.
        /// </summary>
        private void UpdateFSLogixSettingsOfVDIDef()
        {
            var vdiDefSetting = new VDIDefaultSettings();
            var returnedObj = CurrentSession.GetLockedBaseGenericObj(InputModel.GetAPLock(), vdiDefSetting.GetUniqueObjectIdentifier(), InputModel.SiteId);
            // The cast happens only when an object came back. Otherwise the fresh instance stays
            // in place until the helper replaces it below.
            if (returnedObj != null) vdiDefSetting = (VDIDefaultSettings)returnedObj;

            try
            {
                if (returnedObj == null)
                    vdiDefSetting = (VDIDefaultSettings)VDIProcessHelper.GetGenObjSettings(typeof(VDIDefaultSettings), InputModel.SiteId, true, true);

                // The derived model edits the nested FSLogix section in place. The parent object
                // is what gets saved on the next line.
                InputModel.UpdateObject(vdiDefSetting.UserProfile.FSLogix);
                VDIProcessHelper.SetGenObjSettings(vdiDefSetting, InputModel.SiteId, InputModel.APLock);
            }
            catch (RASException)
            {
                // The null check covers the case where the helper call produced no object. In that
                // case there is no table to unlock.
                if (vdiDefSetting != null) VDIProcessHelper.UnlockTable(vdiDefSetting);
                throw;
            }
            catch (Exception ex)
            {
                if (vdiDefSetting != null) VDIProcessHelper.UnlockTable(vdiDefSetting);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, ex);
            }
        }

        private void UpdateFSLogixSettingsOfRASGenericObj()
        {
            switch (InputModel.DefObjType)
            {
                case ServerDefObjType.VDIDef: UpdateFSLogixSettingsOfVDIDef(); break;
                default:
                    // m_DefObjType has to be set before UpdateRASGenericObj runs, because
                    // UpdateRASBaseGenericDefaultObj switches on this field rather than on
                    // DefObjType.
                    InputModel.m_DefObjType = ConvertRASDefaultObject.FromServerDefObjType(InputModel.DefObjType);
                    UpdateRASGenericObj(); break;
            }
        }

        /// <summary>
        /// Casts the list object to the class that ObjType names and applies the model to that
        /// class's FSLogix section. RDS host pools keep it under RDSDefSettings, and VDI and AVD
        /// pools keep it under UserProfile. If ObjType does not match the object's real class, the
        /// cast throws. An ObjType value not listed here is rejected before anything is saved.
        /// After the update, the whole object is written back with SetListObj.
        /// </summary>
        protected override void UpdateRASBaseObj(RASListObj rasBaseObj)
        {
            switch (InputModel.ObjType)
            {
                case FSLogixServerObjType.RDSHost: InputModel.UpdateObject(((RDSHost)rasBaseObj).FSLogix); break;
                case FSLogixServerObjType.RDSHostPool: InputModel.UpdateObject(((RDSHostPool)rasBaseObj).RDSDefSettings.FSLogix); break;
                case FSLogixServerObjType.VDIHostPool: InputModel.UpdateObject(((VDIHostPool)rasBaseObj).UserProfile.FSLogix); break;
                case FSLogixServerObjType.AVDHostPool: InputModel.UpdateObject(((Core.OutputModels.AVD.AVDHostPool)rasBaseObj).UserProfile.FSLogix); break;
                default: throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJECT_TYPE);
            }

            VDIProcessHelper.SetListObj(rasBaseObj, 0, InputModel.APLock);
        }

        protected override void UpdateRASBaseGenericDefaultObj(RASBaseGenericDefaultObj defaultObj)
        {
            // A missing default object is reported as invalid data rather than failing later on a
            // cast.
            if (defaultObj == null) throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            switch (InputModel.m_DefObjType)
            {
                case Core.RASDefaultObject.RDSDefaultSettings: InputModel.UpdateObject(((RDSDefaultSettings)defaultObj).FSLogix); break;
                // The single-session and multi-session AVD defaults share the AVDDefaultSettings
                // class, so both use the same UserProfile.FSLogix path.
                case Core.RASDefaultObject.AVDSingleSessionDefaultSettings: InputModel.UpdateObject(((Core.OutputModels.AVD.AVDDefaultSettings)defaultObj).UserProfile.FSLogix); break;
                case Core.RASDefaultObject.AVDMultiSessionDefaultSettings: InputModel.UpdateObject(((Core.OutputModels.AVD.AVDDefaultSettings)defaultObj).UserProfile.FSLogix); break;
                default: throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJ_TYPE);
            }
        }
        protected override void PreProcess()
        {
            ExtractDataFromInputObject<FSLogixServerObjType>();
        }
        protected override object BeginProcess()
        {
            // The parameter-set name alone selects the path. For example, "Id-Office" leads to the
            // list-object update and "Default-General" leads to the default-settings update. Any
            // other name is rejected. The result is always null, because the command only writes.
            switch (InputModel.ParameterSetName)
            {
                case "Name-Profile":
                case "Name-Office":
                case "Name-General":
                case "Id-Profile":
                case "Id-Office":
                case "Id-General":
                case "InputObject-Profile":
                case "InputObject-Office":
                case "InputObject-General":
                    UpdateRASBaseListObj();
                    break;

                case "Default-Profile":
                case "Default-Office":
                case "Default-General":
                    UpdateFSLogixSettingsOfRASGenericObj();
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            return null;
        }
    }

}
