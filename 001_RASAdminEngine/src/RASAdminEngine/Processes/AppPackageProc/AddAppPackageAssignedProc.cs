/*
 * Adds one application package, named by PackageName and Version, to the assigned-packages list of
 * an RDS host, RDS host pool, VDI host pool or AVD host pool, or of a site's default settings.
 * AddAppPackageAssignedProcModel holds the cmdlet parameters and makes the list edit in
 * UpdateObject. It resolves the package name through a list lookup and checks the version against
 * the session. AddAppPackageAssignedProc picks the target by parameter set in BeginProcess: the
 * Name, Id and InputObject sets take the list-object path into UpdateRASBaseObj, while the Default
 * set goes to the VDI default settings or to the generic default-object path. SiteId must hold the
 * target's site before UpdateObject runs, because both lookups are scoped to it.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SubListObjProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AppPackageProc
{
    #region Model
    /// <summary>
    /// The Hide Parameters region redeclares the inherited selector properties with new, so this
    /// command can give them its own parameter sets and attributes. Their values are still stored
    /// in the base fields (m_Name, m_SiteId, m_Id, m_ObjType, m_DefObjType, m_InputObject).
    /// </summary>
    public class AddAppPackageAssignedProcModel : SetSubListObjProcModel<AppPackagesAssigned>
    {
        #region Hide Parameters
        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public new string Name
        {
            get
            {
                return m_Name;
            }

            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// For list objects, UpdateRASBaseObj later replaces this value with the target object's
        /// own site, so the package and version checks use that site rather than the typed one.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = ParameterSet.Default, Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId
        {
            get
            {
                return m_SiteId;
            }

            set
            {
                m_SiteId = value;
            }
        }

        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get
            {
                return m_Id;
            }

            set
            {
                m_Id = value;
            }
        }

        /// <summary>
        /// The enum cast keeps the numeric value, so each AppPackageAssignedObjType member maps to
        /// the RASObject member with the same number.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public new AppPackageAssignedObjType ObjType
        {
            get
            {
                return (AppPackageAssignedObjType)m_ObjType;
            }

            set
            {
                m_ObjType = (RASObject)value;
            }
        }

        /// <summary>
        /// This is bound only in the Default set and stored as RASDefaultObject by numeric cast.
        /// UpdateAppPackageSettingsOfRASGenericObj rewrites m_DefObjType through
        /// ConvertRASDefaultObject for every kind except VDIDef.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.Default, Mandatory = true)]
        public new ServerDefObjType DefObjType
        {
            get
            {
                return (ServerDefObjType)m_DefObjType;
            }

            set
            {
                m_DefObjType = (RASDefaultObject)value;
            }
        }

        [Parameter(ParameterSetName = ParameterSet.InputObject, Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new RASSerilazableObj InputObject
        {
            get
            {
                return m_InputObject;
            }

            // Any value that is not a RASListObj makes this cast throw InvalidCastException.
            set
            {
                m_InputObject = (RASListObj)value;
            }
        }
        #endregion

        #region Params
        /// <summary>
        /// This name is looked up at SiteId in GetActualPackageName. The found package's own
        /// PackageName, not this input, is what gets compared and saved.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string PackageName { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string Version { get; set; }
        #endregion

        #region Overridden Methods
        /// <summary>
        /// Returns false for a null model without touching anything; otherwise it appends one new
        /// assignment and returns true. The name lookup runs first and may throw. The duplicate
        /// scan then compares the resolved name with string.Equals, which is ordinal and
        /// case-sensitive. Only after that is the version checked, so a duplicate is reported even
        /// when the version is also bad. Nothing is added unless both checks pass.
        /// </summary>
        public override bool UpdateObject(AppPackagesAssigned model)
        {
            if (model == null)
                return false;

            string actualPackageName = GetActualPackageName(); // validates the package name

            foreach (AppPackageAssigned appPackageAssigned in model.ApplicationPackagesAssigned)
            {
                if (appPackageAssigned.PackageName.Equals(actualPackageName))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_APPPACKAGE_ALREADY_EXISTS);
            }

            AppPackageAssigned package = new AppPackageAssigned(actualPackageName);
            if (!package.SetVersion(ParentProcess.GetSession(), SiteId, Version)) // validates the version
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_APPPACKAGE_VERSION_DOES_NOT_EXIST);
            model.ApplicationPackagesAssigned.Add(package);
            return true;
        }

        /// <summary>
        /// Creates a new ListsProcessHelper on the parent's session and fetches the AppPackage at
        /// SiteId by name. It returns the stored PackageName, so assignments keep the spelling held
        /// in the package list.
        /// </summary>
        private string GetActualPackageName()
        {
            ListsProcessHelper listsProcessHelper = new ListsProcessHelper(GetParentProcess().GetSession());
            var appPackage = (AppPackage)listsProcessHelper.GetListObjByName(RASObject.AppPackage, SiteId, PackageName, false); // can throw exceptions
            return appPackage.PackageName;
        }
        #endregion
    }
    #endregion

    #region Main Process
    [SignalRCommand("Add", "AppPackageAssigned", typeof(AddAppPackageAssignedProc), typeof(AddAppPackageAssignedProcModel), Core.Interfaces.APIVersion.v5)]
    public class AddAppPackageAssignedProc : SetSubListObjProc<AddAppPackageAssignedProcModel, AppPackagesAssigned>
    {
        #region Properties
        /// <summary>
        /// Built once from CurrentSession in the constructor. It writes back list objects and
        /// reads, saves and unlocks VDI default settings.
        /// </summary>
        protected VDIProcessHelper VDIProcessHelper { get; private set; }
        #endregion

        #region Constructor
        public AddAppPackageAssignedProc(Context context)
            : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }
        #endregion

        #region Overridden Methods
        /// <summary>
        /// Applies the add to the assigned-packages list of one fetched list object, then saves the
        /// object. The cast in each case must match ObjType or it throws InvalidCastException. RDS
        /// host pools keep their list under RDSDefSettings.
        /// </summary>
        protected override void UpdateRASBaseObj(RASListObj rasBaseObj)
        {
            // Must come before UpdateObject, because the package-name lookup and the version check
            // both read SiteId.
            InputModel.SiteId = rasBaseObj.GetObjectSiteId(); // needed to validate the entered package name and its version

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
                    InputModel.UpdateObject(((Core.OutputModels.AVD.AVDHostPool)rasBaseObj).AppPackagesAssigned);
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJECT_TYPE);
            }

            // Reached only when no case threw. It saves the changed object under the model's
            // APLock.
            VDIProcessHelper.SetListObj(rasBaseObj, 0, InputModel.APLock);
        }

        /// <summary>
        /// Adds the package to the site's VDI default settings. If the session already holds a copy
        /// locked under the model's lock, that copy is edited; otherwise the settings are fetched
        /// with the record locked. On any exception the table is unlocked before the error leaves.
        /// A RASException is rethrown unchanged; any other exception is wrapped in a
        /// RASOperationException with the original kept as its inner exception.
        /// </summary>
        private void UpdateAssignedApplicationSettingsOfVDIDef()
        {
            VDIDefaultSettings vdiDefaultSettings = new VDIDefaultSettings();
            RASBaseGenericObj session = ((ILockedSettings)CurrentSession).GetLockedBaseGenericObj(InputModel.GetAPLock(), vdiDefaultSettings.GetUniqueObjectIdentifier(), InputModel.SiteId);
            if (session != null)
                vdiDefaultSettings = (VDIDefaultSettings)session;
            try
            {
                if (session == null)
                    vdiDefaultSettings = (VDIDefaultSettings)VDIProcessHelper.GetGenObjSettings(typeof(VDIDefaultSettings), InputModel.SiteId, true, true); // locks the record
                InputModel.UpdateObject(vdiDefaultSettings.AppPackagesAssigned);
                VDIProcessHelper.SetGenObjSettings(vdiDefaultSettings, InputModel.SiteId, InputModel.APLock);
            }
            catch (RASException)
            {
                if (vdiDefaultSettings != null)
                    VDIProcessHelper.UnlockTable(vdiDefaultSettings);
                throw;
            }
            catch (System.Exception ex)
            {
                if (vdiDefaultSettings != null)
                    VDIProcessHelper.UnlockTable(vdiDefaultSettings);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, ex);
            }
        }

        /// <summary>
        /// Handles the Default parameter set. VDIDef settings are edited directly. Every other kind
        /// is first translated into m_DefObjType, because UpdateRASBaseGenericDefaultObj switches
        /// on that field.
        /// </summary>
        private void UpdateAppPackageSettingsOfRASGenericObj()
        {
            switch (InputModel.DefObjType)
            {
                case ServerDefObjType.VDIDef:
                    UpdateAssignedApplicationSettingsOfVDIDef();
                    break;

                default:
                    InputModel.m_DefObjType = ConvertRASDefaultObject.FromServerDefObjType(InputModel.DefObjType);
                    UpdateRASGenericObj();
                    break;
            }
        }

        /// <summary>
        /// Handles RDS default settings and both AVD kinds, which share one cast to
        /// AVDDefaultSettings. A null object or any other kind throws.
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

                case RASDefaultObject.AVDSingleSessionDefaultSettings:
                case RASDefaultObject.AVDMultiSessionDefaultSettings:
                    InputModel.UpdateObject(((Core.OutputModels.AVD.AVDDefaultSettings)defaultObj).AppPackagesAssigned);
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJ_TYPE);
            }
        }
        #endregion

        #region PreProcess, Process and PostProcess
        protected override void PreProcess()
        {
            ExtractDataFromInputObject<AppPackageAssignedObjType>();
        }

        /// <summary>
        /// The three object-selecting sets share the list-object path. The method returns null, so
        /// the add writes no output. An unknown set name throws.
        /// </summary>
        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case ParameterSet.Name:
                case ParameterSet.Id:
                case ParameterSet.InputObject:
                    UpdateRASBaseListObj();
                    break;

                case ParameterSet.Default:
                    UpdateAppPackageSettingsOfRASGenericObj();
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            return null;
        }
        #endregion
    }
    #endregion
}
