/*
 * Changes the version of one named package in an object's list of assigned app packages. The
 * target is picked by name, by id, by a piped object, or as a site's default settings. The model
 * holds the selection parameters and does the lookup and version change in UpdateObject. The
 * process picks the owning object and list by parameter set and object type, then hands that list
 * to UpdateObject. For host and pool targets, and for VDI defaults, it writes the owner back under
 * the model's lock; VDI defaults are also unlocked if anything fails.
 */
using System;
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SubListObjProc;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.AppPackageProc
{
    public class SetAppPackageAssignedProcModel : SetSubListObjProcModel<AppPackagesAssigned>
    {
        [Parameter(Mandatory = true, ParameterSetName = ParameterSetNameName, Position = 0)]
        [RASOptions(ObjectSelector = true), ValidateLength]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(Mandatory = true, ParameterSetName = ParameterSetNameId, Position = 0)]
        [RASOptions(ObjectSelector = true), ValidateRange]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Parameter(Mandatory = true, ParameterSetName = ParameterSetNameName)]
        [Parameter(Mandatory = true, ParameterSetName = ParameterSetNameId)]
        [RASOptions(ObjectSelector = true)]
        public new AppPackageAssignedObjType ObjType
        {
            get { return (AppPackageAssignedObjType)m_ObjType; }
            set { m_ObjType = (RASObject)value; }
        }

        /// <summary>
        /// Only the Default parameter set uses this; the value goes into m_DefObjType as a
        /// RASDefaultObject, and the process may overwrite that field later.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ParameterSetNameDefault)]
        public ServerDefObjType DefObjType
        {
            get { return (ServerDefObjType)m_DefObjType; }
            set { m_DefObjType = (RASDefaultObject)value; }
        }

        [Parameter(Mandatory = true, ParameterSetName = ParameterSetNameInput, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new RASSerilazableObj InputObject
        {
            get { return m_InputObject; }
            // The setter does an explicit cast, so a piped value that is not a RASListObj throws
            // InvalidCastException when assigned.
            set { m_InputObject = (RASListObj)value; }
        }

        [Parameter(Mandatory = true), ValidateLength]
        public string PackageName { get; set; }

        [Parameter(Mandatory = true), ValidateLength]
        public string Version { get; set; }


        /// <summary>
        /// SiteId can only be bound in the Name and Default sets; in the Id and Input sets it keeps
        /// whatever m_SiteId already holds.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = ParameterSetNameName, Position = 1)]
        [Parameter(Mandatory = false, ParameterSetName = ParameterSetNameDefault)]
        [RASOptions(ObjectSelector = true), ValidateRange]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        /// <summary>
        /// Returns false without throwing on a null list. Otherwise it takes the first entry whose
        /// PackageName equals the requested one, ignoring case under the current culture, so
        /// "Office" matches "OFFICE". No match throws object-not-found, and a rejected version
        /// throws invalid-data. A normal call therefore returns true or throws.
        /// </summary>
        public override bool UpdateObject(AppPackagesAssigned model)
        {
            if (model == null) return false;
            AppPackageAssigned app = model.ApplicationPackagesAssigned.Where(x => x.PackageName.Equals(PackageName, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
            if (app == null)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_FOUND_IN_TAG_LIST,
                                                          "AppPackage");
            }
            // The version is checked against the current session and SiteId, so the same version
            // string can pass for one site and fail for another.
            if (!app.SetVersion(ParentProcess.GetSession(), SiteId, Version))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_APPPACKAGE_VERSION_DOES_NOT_EXIST);
            return true;
        }
    }

    [SignalRCommand("Set", "AppPackageAssigned", typeof(SetAppPackageAssignedProc), typeof(SetAppPackageAssignedProcModel), APIVersion.v5)]
    public class SetAppPackageAssignedProc : SetSubListObjProc<SetAppPackageAssignedProcModel, AppPackagesAssigned>
    {
        protected VDIProcessHelper VDIProcessHelper { get; private set; }
        public SetAppPackageAssignedProc(RASAdminEngine.Core.Context context) :
            base(context)
        {
            // Built once from the session the process was created with and reused by every update
            // path below.
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Prefers the settings object already locked for the model's lock and site, and fetches it
        /// through the helper only when none is found. Any failure unlocks the table. RAS
        /// exceptions are rethrown unchanged, and all others are wrapped as an invalid-result error
        /// with the original kept as the inner exception.
        /// </summary>
        private void UpdateAssignedApplicationSettingsOfVDIDef()
        {
            VDIDefaultSettings vdi = new VDIDefaultSettings();
            RASBaseGenericObj obj = CurrentSession.GetLockedBaseGenericObj(InputModel.GetAPLock(), vdi.GetUniqueObjectIdentifier(), InputModel.SiteId);
            if (obj != null) vdi = (VDIDefaultSettings)obj;

            try
            {
                if (obj == null) vdi = (VDIDefaultSettings)VDIProcessHelper.GetGenObjSettings(typeof(VDIDefaultSettings), InputModel.SiteId, true, true);

                InputModel.UpdateObject(vdi.AppPackagesAssigned);
                VDIProcessHelper.SetGenObjSettings(vdi, InputModel.SiteId, InputModel.APLock);
            }
            catch (RASException)
            {
                if (vdi != null) VDIProcessHelper.UnlockTable(vdi);
                throw;
            }
            catch (Exception ex)
            {
                if (vdi != null) VDIProcessHelper.UnlockTable(vdi);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, ex);
            }
        }

        /// <summary>
        /// The cast follows ObjType. For an RDS host pool the list sits inside its RDSDefSettings
        /// rather than on the pool itself. Any other type throws before anything is written.
        /// </summary>
        protected override void UpdateRASBaseObj(RASListObj rasBaseObj)
        {
            switch (InputModel.ObjType)
            {
                case AppPackageAssignedObjType.RDSHost:
                    InputModel.UpdateObject(((RDSHost)rasBaseObj).AppPackagesAssigned);
                    break;
                case AppPackageAssignedObjType.RDSHostPool:
                    InputModel.UpdateObject(((RDSHostPool)rasBaseObj).RDSDefSettings.AppPackagesAssigned);
                    break;
                case AppPackageAssignedObjType.VDIHostPool:
                    InputModel.UpdateObject(((VDIHostPool)rasBaseObj).AppPackagesAssigned);
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJECT_TYPE);
            }

            // Runs only after UpdateObject succeeds; if the package or version lookup throws, the
            // object is not written back.
            VDIProcessHelper.SetListObj(rasBaseObj, 0, InputModel.APLock);
        }

        private void UpdateAppPackageSettingsOfRASGenericObj()
        {
            // Only VDIDef is handled by this class directly; every other default type goes through
            // the base generic-object path.
            switch (InputModel.DefObjType)
            {
                case ServerDefObjType.VDIDef:
                    UpdateAssignedApplicationSettingsOfVDIDef();
                    break;
                default:
                    // Must come before UpdateRASGenericObj, because UpdateRASBaseGenericDefaultObj
                    // switches on m_DefObjType rather than on DefObjType.
                    InputModel.m_DefObjType = ConvertRASDefaultObject.FromServerDefObjType(InputModel.DefObjType);
                    UpdateRASGenericObj();
                    break;
            }
        }

        /// <summary>
        /// Supports only RDS default settings. A null object fails as an internal parameter error,
        /// and other types fail as a bad object type.
        /// </summary>
        protected override void UpdateRASBaseGenericDefaultObj(RASBaseGenericDefaultObj defaultObj)
        {
            if (defaultObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            switch (InputModel.m_DefObjType)
            {
                case RASDefaultObject.RDSDefaultSettings:
                    InputModel.UpdateObject(((RDSDefaultSettings)defaultObj).AppPackagesAssigned);
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJ_TYPE);
            }
        }

        protected override void PreProcess()
        {
            ExtractDataFromInputObject<AppPackageAssignedObjType>();
        }

        protected override object BeginProcess()
        {
            // Name, Id and Input all edit a list object, while Default edits site default
            // settings. The process returns null, so it produces no output object.
            switch (InputModel.ParameterSetName)
            {
                case ParameterSetNameName:
                case ParameterSetNameId:
                case ParameterSetNameInput:
                    UpdateRASBaseListObj();
                    break;
                case ParameterSetNameDefault:
                    UpdateAppPackageSettingsOfRASGenericObj();
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            return null;
        }
    }
}
