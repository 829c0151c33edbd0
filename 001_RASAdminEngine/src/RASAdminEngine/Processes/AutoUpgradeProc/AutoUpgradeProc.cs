using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.HostPoolProc;
using RASAdminEngine.Processes.SubListObjProc;
using System;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AutoUpgradeProc
{
    public class BaseGetAutoUpgradeProcModel : SubListObjProcModel<AutoUpgradeSettings>
    {
        #region Parameters
        /// <summary>
        /// HostPool name
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set => m_Name = value; }
        /// <summary>
        /// HostPool servers site specifier
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Default", Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }
        /// <summary>
        /// HostPool Id
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }
        /// <summary>
        /// Host pool object type
        /// <para type="description">
        /// Specifies the type of object for which AutoUpgrade settings are needed</para>
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = true)]
        [Parameter(ParameterSetName = "Id", Mandatory = true)]
        public HostPoolObjType ObjType { get => (HostPoolObjType)m_ObjType; set => m_ObjType = (RASObject)value; }

        /// <summary>
        /// Server default object type
        /// <para type="description">
        /// Specifies the type of default object for which AutoUpgrade settings are needed</para>
        /// </summary>
        [Parameter(ParameterSetName = "Default", Mandatory = true)]
        public ServerDefObjType DefObjType { get => (ServerDefObjType)m_DefObjType; set => m_DefObjType = (RASDefaultObject)value; }
        #endregion Parameters

        public override string DefaultParameterSetName()
        {
            return "Default";
        }
    }

    public class BaseGetAutoUpgradeProc<T> : GetSubListObjProc<T, AutoUpgradeSettings> where T : BaseGetAutoUpgradeProcModel
    {
        protected VDIProcessHelper VDIProcessHelper { get; private set; }

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">RAS server context</param>
        public BaseGetAutoUpgradeProc(IContext context)
            : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }
        #endregion Constructors

        #region Public Methods

        protected override object GetRASBaseObj(RASListObj rasBaseObj)
        {
            if (rasBaseObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            switch (InputModel.ObjType)
            {
                case HostPoolObjType.RDSHostPool: return (rasBaseObj as RDSHostPool).RDSDefSettings.AutoUpgrade;
                case HostPoolObjType.VDIHostPool: return (rasBaseObj as VDIHostPool).AutoUpgrade;
                case HostPoolObjType.AVDHostPool: return (rasBaseObj as AVDHostPool).AutoUpgrade;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJECT_TYPE);
            }
        }

        private object GetAutoUpgradeSettingsFromRASGenericObj()
        {
            switch (InputModel.DefObjType)
            {
                case ServerDefObjType.VDIDef:
                    VDIDefaultSettings vdiSettings = VDIProcessHelper.GetGenObjSettings(typeof(VDIDefaultSettings), InputModel.SiteId, InputModel.APLock) as VDIDefaultSettings;
                    return vdiSettings.AutoUpgrade;
                default: // RDS
                    InputModel.m_DefObjType = ConvertRASDefaultObject.FromServerDefObjType(InputModel.DefObjType);
                    return GetRASGenericObj();
            }
        }

        protected override object GetRASBaseGenericDefaultObj(RASBaseGenericDefaultObj defaultObj)
        {
            if (defaultObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            switch (InputModel.m_DefObjType)
            {
                case RASDefaultObject.RDSDefaultSettings: return (defaultObj as RDSDefaultSettings).AutoUpgrade;
                case RASDefaultObject.AVDSingleSessionDefaultSettings:
                case RASDefaultObject.AVDMultiSessionDefaultSettings: return (defaultObj as AVDDefaultSettings).AutoUpgrade;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_DEFAULT_OBJECT_TYPE);
            }
        }
        #endregion Public Methods

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                case "Id":
                    return GetRASBaseObjByNameOrID();

                case "Default":
                    return GetAutoUpgradeSettingsFromRASGenericObj();

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
        }
    }

    public class BaseSetAutoUpgradeProcModel : SetSubListObjProcModel<AutoUpgradeSettings>
    {
        #region Parameters
        /// <summary>
        /// HostPool name
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set => m_Name = value; }
        /// <summary>
        /// HostPool servers site specifier
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Default", Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }
        /// <summary>
        /// HostPool Id
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }
        /// <summary>
        /// HostPool RAS HostPool object
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public RASSerilazableObj InputObject { get => m_InputObject; set => m_InputObject = (RASListObj)value; }
        /// <summary>
        /// HostPool object type
        /// <para type="description">
        /// Specifies the object type of HostPool, for which AutoUpgrade settings are needed</para>
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = true)]
        [Parameter(ParameterSetName = "Id", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public HostPoolObjType ObjType { get => (HostPoolObjType)m_ObjType; set => m_ObjType = (RASObject)value; }

        /// <summary>
        /// Server default object type
        /// <para type="description">
        /// Specifies the default object type of HostPool, for which AutoUpgrade settings are needed</para>
        /// </summary>
        [Parameter(ParameterSetName = "Default", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public ServerDefObjType DefObjType { get => (ServerDefObjType)m_ObjType; set => m_ObjType = (RASObject)value; }
        #endregion Parameters

        public override string DefaultParameterSetName()
        {
            return "Default";
        }
    }

    public class BaseSetAutoUpgradeProc<T> : SetSubListObjProc<T, AutoUpgradeSettings> where T : BaseSetAutoUpgradeProcModel
    {
        #region Properties

        protected VDIProcessHelper VDIProcessHelper { get; private set; }

        #endregion Properties

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">RAS server context</param>
        public BaseSetAutoUpgradeProc(IContext context)
            : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }
        #endregion Constructors

        private void UpdateAutoUpgradeSettingsOfRDSDef()
        {
            RDSDefaultSiteSettings defSettings = new RDSDefaultSiteSettings();
            RASBaseGenericObj rasBaseGenObj = ((ILockedSettings)CurrentSession).GetLockedBaseGenericObj(InputModel.GetAPLock(), defSettings.GetUniqueObjectIdentifier(), InputModel.SiteId);
            if (rasBaseGenObj != null) defSettings = (RDSDefaultSiteSettings)rasBaseGenObj;
            try
            {
                if (rasBaseGenObj == null)
                    VDIProcessHelper.GetDefaultListObject(defSettings, InputModel.SiteId, true, true);

                InputModel.UpdateObject(defSettings.AutoUpgrade);

                VDIProcessHelper.SetDefaultListObject(defSettings, InputModel.SiteId, InputModel.APLock);
            }
            catch (RASException)
            {
                VDIProcessHelper.UnlockDefaultListObject(defSettings);
                throw;
            }
            catch (Exception ex)
            {
                VDIProcessHelper.UnlockDefaultListObject(defSettings);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, ex);
            }
        }

        private void UpdateAutoUpgradeSettingsOfVDIDef()
        {
            VDIDefaultSettings vdiSettings = new VDIDefaultSettings();
            RASBaseGenericObj rasBaseGenObj = ((ILockedSettings)CurrentSession).GetLockedBaseGenericObj(InputModel.GetAPLock(), vdiSettings.GetUniqueObjectIdentifier(), InputModel.SiteId);
            if (rasBaseGenObj != null) vdiSettings = (VDIDefaultSettings)rasBaseGenObj;
            try
            {
                vdiSettings = (rasBaseGenObj == null) ? VDIProcessHelper.GetGenObjSettings(typeof(VDIDefaultSettings), InputModel.SiteId, true, true) as VDIDefaultSettings : vdiSettings;

                InputModel.UpdateObject(vdiSettings.AutoUpgrade);

                VDIProcessHelper.SetGenObjSettings(vdiSettings, InputModel.SiteId, InputModel.APLock);
            }
            catch (RASException)
            {
                if (vdiSettings != null)
                    VDIProcessHelper.UnlockTable(vdiSettings);
                throw;
            }
            catch (Exception ex)
            {
                if (vdiSettings != null)
                    VDIProcessHelper.UnlockTable(vdiSettings);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, ex);
            }
        }
        private void UpdateAutoUpgradeSettingsOfRASGenericObj()
        {
            switch (InputModel.DefObjType)
            {
                case ServerDefObjType.VDIDef:
                    UpdateAutoUpgradeSettingsOfVDIDef();
                    break;
                default: // RDS
                    InputModel.m_DefObjType = ConvertRASDefaultObject.FromServerDefObjType(InputModel.DefObjType);
                    UpdateRASGenericObj();
                    break;
            }
        }

        protected override void UpdateRASBaseObj(RASListObj rasBaseObj)
        {
            switch (InputModel.ObjType)
            {
                case HostPoolObjType.RDSHostPool: InputModel.UpdateObject((rasBaseObj as RDSHostPool).RDSDefSettings.AutoUpgrade); break;
                case HostPoolObjType.VDIHostPool: InputModel.UpdateObject((rasBaseObj as VDIHostPool).AutoUpgrade); break;
                case HostPoolObjType.AVDHostPool: InputModel.UpdateObject((rasBaseObj as AVDHostPool).AutoUpgrade); break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJECT_TYPE);
            }
            VDIProcessHelper.SetListObj(rasBaseObj, 0, InputModel.APLock);
        }

        protected override void UpdateRASBaseGenericDefaultObj(RASBaseGenericDefaultObj defaultObj)
        {
            if (defaultObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            switch (InputModel.m_DefObjType)
            {
                case RASDefaultObject.RDSDefaultSettings: InputModel.UpdateObject((defaultObj as RDSDefaultSettings).AutoUpgrade); break;
                case RASDefaultObject.AVDSingleSessionDefaultSettings:
                case RASDefaultObject.AVDMultiSessionDefaultSettings: InputModel.UpdateObject((defaultObj as AVDDefaultSettings).AutoUpgrade); break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJ_TYPE);
            }
        }

        protected override void PreProcess()
        {
            ExtractDataFromInputObject<HostPoolObjType>();
        }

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
                    UpdateAutoUpgradeSettingsOfRASGenericObj();
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            return null;
        }
    }

    public class GetAutoUpgradeProcModel : BaseGetAutoUpgradeProcModel { }

    /// <summary>
    /// Get available AutoUpgrade settings for specified object
    /// <para type="description">
    /// This requires the value of attribute "Name" or "Id" of a HostPool or the Name of another supported object and the type of the requested object. Returns settings for the given object. If the object already has AutoUpgrade settings then that is returned otherwise default settings for the parent object will be returned.</para>
    /// <example>Return AutoUpgrade settings for HostPool object</example>
    /// <para></para>
    /// <para></para>
    /// <para>-HostPool : Return HostPool settings object for supplied "Name".</para>
    /// <para>-SiteId : ID of the site of HostPool.This is an optional parameter.
    /// <para></para>
    /// <para>-ObjType : Required ObjType = HostPool</para>
    /// </para>
    /// <example> PS> Get-RASAutoUpgrade -Name "Name" -ObjType HostPool </example>
    /// <para></para>
    /// </summary>
    [SignalRCommand("Get", "AutoUpgrade", typeof(GetAutoUpgradeProc), typeof(GetAutoUpgradeProcModel), version: APIVersion.v5)]
    public class GetAutoUpgradeProc : BaseGetAutoUpgradeProc<GetAutoUpgradeProcModel>
    {
        public GetAutoUpgradeProc(IContext context)
            : base(context)
        {
        }

    }

    public class SetAutoUpgradeProcModel : BaseSetAutoUpgradeProcModel
    {
        #region Parameters
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        public DateTime? StartDateTime { get; set; }

        [Parameter(Mandatory = false)]
        public double? DrainModeDurationInSecs { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ForceLogoffSessions { get; set; }
        #endregion parameters

        #region RecurringParameters
        [Parameter(Mandatory = false)]
        public RepeatType? Repeat { get; set; }

        [Parameter(Mandatory = false)]
        public RepeatSpecificDays? SpecificDays { get; set; }

        #endregion Parameters

        public override bool UpdateObject(AutoUpgradeSettings model)
        {
            if (model == null)
                return false;

            model.Enabled = Enabled.GetValueOrDefault(model.Enabled);
            model.StartDateTime = StartDateTime.GetValueOrDefault(model.StartDateTime);
            model.DrainModeDurationInSecs = DrainModeDurationInSecs.GetValueOrDefault(model.DrainModeDurationInSecs);
            model.ForceLogoffSessions = ForceLogoffSessions.GetValueOrDefault(model.ForceLogoffSessions);
            model.Repeat = Repeat.GetValueOrDefault(model.Repeat);
            model.SpecificDays = SpecificDays.GetValueOrDefault(model.SpecificDays);
            return true;
        }
    }

    /// <summary>
    /// Set AutoUpgrade settings for a AVD object
    /// <para type="description">
    /// This requires the value of attribute "Name" or "Id" of a HostPool an InputObject from Get-RASHostPool with updated properties that need to be changed along with ObjType of that object or the Name of another supported object and the type of the requested object. Sets updated AutoUpgrade settings.</para>
    /// <example>Sets AutoUpgrade settings for HostPool object</example>
    /// <para></para>
    /// <para></para>
    /// <para>-HostPool : Sets HostPool settings object for supplied "Name" or InputObject.</para>
    /// <para>-SiteId : ID of the site of HostPool.This is an optional parameter.
    /// <para></para>
    /// <para>-ObjType : Required Object type for given name </para>
    /// </para>
    /// <example> PS> Set-RASAutoUpgrade -Name "Name" -ObjType HostPool </example>
    /// <para></para>
    /// </summary>
    [SignalRCommand("Set", "AutoUpgrade", typeof(SetAutoUpgradeProc), typeof(SetAutoUpgradeProcModel), version: APIVersion.v5)]
    public class SetAutoUpgradeProc : BaseSetAutoUpgradeProc<SetAutoUpgradeProcModel>
    {
        public SetAutoUpgradeProc(IContext context)
            : base(context)
        {
        }
    }
}
