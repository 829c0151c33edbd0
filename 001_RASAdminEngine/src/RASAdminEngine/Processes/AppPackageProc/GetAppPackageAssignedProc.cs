/*
 * Reads the list of application packages assigned to an RDS host, RDS host pool, VDI host pool or
 * AVD host pool, or to a site's default settings. It returns the inner ApplicationPackagesAssigned
 * collection rather than its container. BeginProcess chooses by parameter set: Name and Id use
 * GetRASBaseObjByNameOrID, and GetRASBaseObj picks the list out of a fetched list object by
 * ObjType. Default reads VDI default settings directly, or converts DefObjType and takes the
 * generic path that ends in GetRASBaseGenericDefaultObj.
 */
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
    /// Retrieves app packages assigned object
    /// </summary>
    [SignalRCommand("Get", "AppPackageAssigned", typeof(GetAppPackageAssignedProc), typeof(GetAppPackageAssignedProcModel), APIVersion.v5)]
    public class GetAppPackageAssignedProc : GetSubListObjProc<GetAppPackageAssignedProcModel, AppPackagesAssigned>
    {
        #region Properties

        protected VDIProcessHelper VDIProcessHelper { get; private set; }
        protected GenericProcessHelper GenericProcessHelper { get; private set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructs process with input model of the process
        /// </summary>
        /// <param name="context">context</param>
        public GetAppPackageAssignedProc(IContext context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }
        #endregion

        /// <summary>
        /// A null object throws. Otherwise the cast in each case must match ObjType, or it throws
        /// InvalidCastException. RDS host pools keep their list under RDSDefSettings.
        /// </summary>
        protected override object GetRASBaseObj(RASListObj rasBaseObj)
        {
            if (rasBaseObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            switch (InputModel.ObjType)
            {
                case AppPackageAssignedObjType.RDSHost:
                    return ((RDSHost)rasBaseObj).AppPackagesAssigned.ApplicationPackagesAssigned;
                case AppPackageAssignedObjType.RDSHostPool:
                    return ((RDSHostPool)rasBaseObj).RDSDefSettings.AppPackagesAssigned.ApplicationPackagesAssigned;
                case AppPackageAssignedObjType.VDIHostPool:
                    return ((VDIHostPool)rasBaseObj).AppPackagesAssigned.ApplicationPackagesAssigned;
                case AppPackageAssignedObjType.AVDHostPool:
                    return ((AVDHostPool)rasBaseObj).AppPackagesAssigned.ApplicationPackagesAssigned;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJECT_TYPE);
            }
        }
        /// <summary>
        /// Mirrors GetRASBaseObj for default settings and is keyed on m_DefObjType, which
        /// GetAppPackageSettingsFromRASGenericObj fills in first. Both AVD kinds read through
        /// AVDDefaultSettings; any other kind throws.
        /// </summary>
        protected override object GetRASBaseGenericDefaultObj(RASBaseGenericDefaultObj defaultObj)
        {
            if (defaultObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            switch (InputModel.m_DefObjType)
            {
                case RASDefaultObject.RDSDefaultSettings:
                    return ((RDSDefaultSettings)defaultObj).AppPackagesAssigned.ApplicationPackagesAssigned;
                case RASDefaultObject.AVDSingleSessionDefaultSettings:
                    return ((AVDDefaultSettings)defaultObj).AppPackagesAssigned.ApplicationPackagesAssigned;
                case RASDefaultObject.AVDMultiSessionDefaultSettings:
                    return ((AVDDefaultSettings)defaultObj).AppPackagesAssigned.ApplicationPackagesAssigned;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_DEFAULT_OBJECT_TYPE);
            }
        }
        /// <summary>
        /// VDIDef is read straight through VDIProcessHelper for InputModel.SiteId with the model's
        /// APLock. Every other kind is converted into m_DefObjType before GetRASGenericObj, because
        /// GetRASBaseGenericDefaultObj switches on that field.
        /// </summary>
        private object GetAppPackageSettingsFromRASGenericObj()
        {
            switch (InputModel.DefObjType)
            {
                case ServerDefObjType.VDIDef:
                    var vdiDefSettings = (VDIDefaultSettings)VDIProcessHelper.GetGenObjSettings(typeof(VDIDefaultSettings), InputModel.SiteId, InputModel.APLock, false);
                    return vdiDefSettings.AppPackagesAssigned.ApplicationPackagesAssigned;

                default:
                    InputModel.m_DefObjType = ConvertRASDefaultObject.FromServerDefObjType(InputModel.DefObjType);
                    return GetRASGenericObj();
            }
        }
        /// <summary>
        /// Parameter sets are matched by their literal names here. Any set name other than Name, Id
        /// and Default throws IDS_BAD_PARAMETER_SET_NAME.
        /// </summary>
        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                case "Id":
                    return GetRASBaseObjByNameOrID();
                case "Default":
                    return GetAppPackageSettingsFromRASGenericObj();
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
        }
    }
}
