/*
 * Reads the FSLogixSettings held inside a host, a host pool or a default-settings object.
 * BeginProcess branches on the parameter set: Name and Id call the inherited
 * GetRASBaseObjByNameOrID, and Default calls GetFSLogixSettingsFromRASGenericObj. Two overrides
 * map a found object to its FSLogix member: GetRASBaseObj switches on ObjType, and
 * GetRASBaseGenericDefaultObj switches on m_DefObjType. VDI defaults skip that path and are read
 * directly through VDIProcessHelper.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SubListObjProc;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class BaseGetFSLogixProc<T> : GetSubListObjProc<T, FSLogixSettings> where T : BaseGetFSLogixProcModel
    {
        protected VDIProcessHelper VDIProcessHelper { get; private set; }

        public BaseGetFSLogixProc(IContext context) : base(context) 
        {
            // Built once from CurrentSession; the VDIDef default path reuses it.
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object GetRASBaseObj(RASListObj rasBaseObj)
        {
            // A null object throws InternalParameterFailure instead of returning null.
            if (rasBaseObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Each case casts to the class that matches ObjType. An object of another class fails
            // the cast with InvalidCastException rather than a RAS error.
            switch (InputModel.ObjType)
            {
                case FSLogixServerObjType.RDSHost:
                    return ((RDSHost)rasBaseObj).FSLogix;
                case FSLogixServerObjType.RDSHostPool:
                    // An RDS host pool keeps its FSLogix settings under RDSDefSettings, while VDI
                    // and AVD pools keep them under UserProfile.
                    return ((RDSHostPool)rasBaseObj).RDSDefSettings.FSLogix;
                case FSLogixServerObjType.VDIHostPool:
                    return ((VDIHostPool)rasBaseObj).UserProfile.FSLogix;
                case FSLogixServerObjType.AVDHostPool:
                    return ((Core.OutputModels.AVD.AVDHostPool)rasBaseObj).UserProfile.FSLogix;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJECT_TYPE);
            }
        }

        private object GetFSLogixSettingsFromRASGenericObj()
        {
            // Only VDIDef is read here. Every other default type falls through to the generic
            // default-object lookup.
            switch (InputModel.DefObjType)
            {
                case ServerDefObjType.VDIDef:
                    // Fetches the VDI default settings for the given site and APLock, then returns
                    // their UserProfile.FSLogix directly.
                    VDIDefaultSettings vdiDefSettings = (VDIDefaultSettings)VDIProcessHelper.GetGenObjSettings(typeof(VDIDefaultSettings), InputModel.SiteId, InputModel.APLock);
                    return vdiDefSettings.UserProfile.FSLogix;
                default:
                    // Stores the converted RASDefaultObject before GetRASGenericObj runs, because
                    // GetRASBaseGenericDefaultObj switches on m_DefObjType and not on the public
                    // DefObjType.
                    InputModel.m_DefObjType = ConvertRASDefaultObject.FromServerDefObjType(InputModel.DefObjType);
                    break;
            }

            return GetRASGenericObj();
        }

        protected override object GetRASBaseGenericDefaultObj(RASBaseGenericDefaultObj defaultObj)
        {
            // A null default object throws InternalParameterFailure.
            if (defaultObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            switch (InputModel.m_DefObjType)
            {
                case RASDefaultObject.RDSDefaultSettings:
                    return ((RDSDefaultSettings)defaultObj).FSLogix;
                case RASDefaultObject.AVDDefaultSettings:
                // Both AVD default kinds are cast to AVDDefaultSettings and read through
                // UserProfile.
                case RASDefaultObject.AVDDefaultSessionSettings:
                    return ((Core.OutputModels.AVD.AVDDefaultSettings)defaultObj).UserProfile.FSLogix;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_DEFAULT_OBJECT_TYPE);
            }
        }

        protected override object BeginProcess()
        {
            // Name and Id share one lookup path. Any other set name throws InvalidArgument.
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                case "Id":
                    return GetRASBaseObjByNameOrID();
                case "Default":
                    return GetFSLogixSettingsFromRASGenericObj();
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
        }
    }
}
