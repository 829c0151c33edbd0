/*
 * Removes one named application package from the assigned-package list of a host, a host pool or a
 * default settings object. The model class holds the cmdlet parameters, and its UpdateObject edits
 * whichever package list it is given. The process class picks the target from the parameter set.
 * Name, Id and InputObject lead to a list object, whose matching sub-list is edited and saved back
 * with the AP lock. Default leads to default settings: VDI defaults are loaded, edited and saved
 * here, with the table unlocked on failure, while other defaults go through the base generic
 * update.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SubListObjProc;

namespace RASAdminEngine.Processes.AppPackageProc
{
    /// <summary>
    /// Parameters for removing an assigned package. Name, Id and InputObject select a host or pool,
    /// Default selects default settings, and PackageName names the package to remove in every set.
    /// </summary>
    public class RemoveAppPackageAssignedProcModel : SetSubListObjProcModel<AppPackagesAssigned>
    {
        #region Properties

        #region Optional Params

        /// <summary>
        /// The Site ID of the site in which to retrieve the object. The local site within RASAdmin 
        /// should be specified by the value 0.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Default", Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        /// <summary>
        /// Name of AppPackage
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// Id of AppPackage
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// The value is kept in the base RASObject field; casting between the two enum types keeps
        /// the underlying number.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = true)]
        [Parameter(ParameterSetName = "Id", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public AppPackageAssignedObjType ObjType
        {
            get { return (AppPackageAssignedObjType)m_ObjType; }
            set { m_ObjType = (RASObject)value; }
        }
        /// <summary>
        /// Kept as RASDefaultObject in m_DefObjType, and overwritten with a converted value for
        /// non-VDI defaults in UpdateAppPackageSettingsOfRASGenericObj.
        /// </summary>
        [Parameter(ParameterSetName = "Default", Mandatory = true)]
        public ServerDefObjType DefObjType
        {
            get { return (ServerDefObjType)m_DefObjType; }
            set { m_DefObjType = (RASDefaultObject)value; }
        }

        /// <summary>
        /// Hides the base InputObject. The setter casts to RASListObj, so an object that is not a
        /// list object throws InvalidCastException.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new RASSerilazableObj InputObject
        {
            get { return m_InputObject; }
            set { m_InputObject = (RASListObj)value; }
        }
        /// <summary>
        /// Name of Application Package
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string PackageName { get; set; }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Returns false only for a null list. Otherwise it removes the first entry whose name
        /// matches PackageName and returns true, whether or not a match was found.
        /// </summary>
        public override bool UpdateObject(AppPackagesAssigned model)
        {
            if (model == null)
                return false;
            AppPackageAssigned appPackage = null;
            foreach (AppPackageAssigned appPackAssigned in model.ApplicationPackagesAssigned)
            {
                // The match ignores case under the current culture, so PackageName "notepad"
                // matches an entry named "Notepad".
                if (appPackAssigned.PackageName.Equals(PackageName, StringComparison.CurrentCultureIgnoreCase))
                {
                    appPackage = appPackAssigned;
                    break;
                }
            }
            // If nothing matched, appPackage is still null at this point.
            model.ApplicationPackagesAssigned.Remove(appPackage);
            return true;
        }
        #endregion
    }

    [SignalRCommand("Remove", "AppPackageAssigned", typeof(RemoveAppPackageAssignedProc), typeof(RemoveAppPackageAssignedProcModel), APIVersion.v5)]
    public class RemoveAppPackageAssignedProc : SetSubListObjProc<RemoveAppPackageAssignedProcModel, AppPackagesAssigned>
    {

        #region Properties

        /// <summary>
        /// Built once in the constructor from the current session, and used for every load, save
        /// and unlock.
        /// </summary>
        protected VDIProcessHelper VDIProcessHelper { get; private set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructs process with input model of the process
        /// </summary>
        /// <param name="context">context</param>
        public RemoveAppPackageAssignedProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Edits the VDI default settings. It reuses a copy already locked under the model's AP
        /// lock for this site; otherwise it loads the settings through the helper. It then removes
        /// the package and saves with APLock.
        /// </summary>
        private void UpdateAssignedApplicationSettingsOfVDIDef()
        {
            // A fresh instance supplies the unique identifier used to look up the locked copy. It
            // also keeps the variable non-null for the unlock in the catch blocks if loading
            // fails.
            VDIDefaultSettings vdiDesktopSettings = new VDIDefaultSettings();
            RASBaseGenericObj lockedData = ((ILockedSettings)CurrentSession).GetLockedBaseGenericObj(InputModel.GetAPLock(), vdiDesktopSettings.GetUniqueObjectIdentifier(), InputModel.SiteId);
            if (lockedData != null)
                vdiDesktopSettings = (VDIDefaultSettings)lockedData;
            try
            {
                if (lockedData == null)
                    vdiDesktopSettings = (VDIDefaultSettings)VDIProcessHelper.GetGenObjSettings(typeof(VDIDefaultSettings), InputModel.SiteId, true, true);
                InputModel.UpdateObject(vdiDesktopSettings.AppPackagesAssigned);
                VDIProcessHelper.SetGenObjSettings(vdiDesktopSettings, InputModel.SiteId, InputModel.APLock);
            }
            catch (RASException)
            {
                // Releases the table lock before the error propagates, so a failed edit does not
                // leave the settings locked.
                if (vdiDesktopSettings != null)
                    VDIProcessHelper.UnlockTable(vdiDesktopSettings);
                throw;
            }
            catch (Exception e)
            {
                if (vdiDesktopSettings != null)
                    VDIProcessHelper.UnlockTable(vdiDesktopSettings);
                // Any non-RAS failure is wrapped with InvalidResult; RAS exceptions above are
                // rethrown unchanged.
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, e);
            }
        }
        /// <summary>
        /// Casts the selected object by ObjType and edits its package list. For an RDS host pool
        /// the list sits under RDSDefSettings. An unsupported type throws before anything is saved.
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
                case AppPackageAssignedObjType.AVDHostPool:
                    InputModel.UpdateObject(((AVDHostPool)rasBaseObj).AppPackagesAssigned);
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJECT_TYPE);
            }
            // Saves the edited object back under the same AP lock the edit was made with.
            VDIProcessHelper.SetListObj(rasBaseObj, 0, InputModel.APLock);

        }
        /// <summary>
        /// VDI defaults are handled by the dedicated method above; every other default type goes
        /// through the base generic update.
        /// </summary>
        private void UpdateAppPackageSettingsOfRASGenericObj()
        {
            switch (InputModel.DefObjType)
            {
                case ServerDefObjType.VDIDef:
                    UpdateAssignedApplicationSettingsOfVDIDef();
                    break;
                default:
                    // UpdateRASBaseGenericDefaultObj switches on m_DefObjType using
                    // RASDefaultObject values, so the ServerDefObjType value must be converted
                    // first.
                    InputModel.m_DefObjType = ConvertRASDefaultObject.FromServerDefObjType(InputModel.DefObjType);
                    UpdateRASGenericObj();
                    break;
            }
        }
        /// <summary>
        /// Removes the package from a default settings object, cast according to the converted
        /// m_DefObjType.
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
                // Single-session and multi-session AVD defaults share the AVDDefaultSettings type,
                // so both branches cast the same way.
                case RASDefaultObject.AVDSingleSessionDefaultSettings:
                    InputModel.UpdateObject(((AVDDefaultSettings)defaultObj).AppPackagesAssigned);
                    break;
                case RASDefaultObject.AVDMultiSessionDefaultSettings:
                    InputModel.UpdateObject(((AVDDefaultSettings)defaultObj).AppPackagesAssigned);
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJ_TYPE);
            }
        }
        protected override void PreProcess()
        {
            ExtractDataFromInputObject<AppPackageAssignedObjType>();
        }
        /// <summary>
        /// Name, Id and InputObject all resolve to one list object; Default edits default settings.
        /// The removal produces no output object.
        /// </summary>
        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                case "Id":
                case "InputObject":
                    UpdateRASBaseListObj();
                    break;

                case "Default":
                    UpdateAppPackageSettingsOfRASGenericObj();
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);

            }
            return null;
        }
        #endregion
    }
}
