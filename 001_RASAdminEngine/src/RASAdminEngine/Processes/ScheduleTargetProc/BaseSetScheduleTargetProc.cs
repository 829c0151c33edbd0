/*
 * Sets the target of a schedule picked by name or id, either as a numeric target id or as a native
 * host in a pool. Six parameter sets join the two selectors with three target forms: TargetID
 * alone, PoolId with GUID and GuestName, or PoolId with HostAzureID. Both native-host forms make
 * SiteId mandatory when selecting by name; with TargetID it stays optional. Before the inherited
 * update runs, UpdateObject checks that the schedule already holds the target collection matching
 * the supplied value. The process only maps ObjType onto the table to write.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Schedule;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ScheduleTargetProc
{
    /// <summary>
    /// Derives from ListObjInputModel directly, so the internal target-type filter of
    /// BaseScheduleProcModel is not part of this model.
    /// </summary>
    public class BaseSetScheduleTargetProcModel : ListObjInputModel<Schedule>
    {
        /* Parameters for Filtering object to modify */
        #region Name
        [Parameter(Mandatory = true, ParameterSetName = "Name-TargetID", Position = 0)]
        [Parameter(Mandatory = true, ParameterSetName = "Name-TargetNativeHost-NonAzure", Position = 0)]
        [Parameter(Mandatory = true, ParameterSetName = "Name-TargetNativeHost-Azure", Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        #endregion

        #region SiteId
        [Parameter(Mandatory = false, ParameterSetName = "Name-TargetID", Position = 1)]
        [Parameter(Mandatory = true, ParameterSetName = "Name-TargetNativeHost-NonAzure", Position = 1)]
        [Parameter(Mandatory = true, ParameterSetName = "Name-TargetNativeHost-Azure", Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }
        #endregion

        #region Id
        [Parameter(Mandatory = true, ParameterSetName = "Id-TargetID", Position = 0)]
        [Parameter(Mandatory = true, ParameterSetName = "Id-TargetNativeHost-NonAzure", Position = 0)]
        [Parameter(Mandatory = true, ParameterSetName = "Id-TargetNativeHost-Azure", Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        #endregion

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public ScheduleObjType ObjType { get; set; }

        /// <summary>
        /// Public optional TargetType parameter; null when not given, and not checked by
        /// UpdateObject here.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(ObjectSelector = true)]
        public ScheduleTargetType? TargetType { get; set; }

        /* Parameters to set values to */
        #region TargetID
        [Parameter(Mandatory = true, ParameterSetName = "Name-TargetID")]
        [Parameter(Mandatory = true, ParameterSetName = "Id-TargetID")]
        [ValidateRange]
        public uint TargetID
        {
            // Zero counts as not supplied in UpdateObject, so a zero TargetID never triggers the
            // collection check.
            get; set;
        }

        [Parameter(Mandatory = true, ParameterSetName = "Name-TargetNativeHost-NonAzure")]
        [Parameter(Mandatory = true, ParameterSetName = "Id-TargetNativeHost-NonAzure")]
        [Parameter(Mandatory = true, ParameterSetName = "Name-TargetNativeHost-Azure")]
        [Parameter(Mandatory = true, ParameterSetName = "Id-TargetNativeHost-Azure")]
        [ValidateRange]
        public uint PoolId { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "Name-TargetNativeHost-NonAzure")]
        [Parameter(Mandatory = true, ParameterSetName = "Id-TargetNativeHost-NonAzure")]
        [ValidateNotNull]
        public string GUID { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "Name-TargetNativeHost-NonAzure")]
        [Parameter(Mandatory = true, ParameterSetName = "Id-TargetNativeHost-NonAzure")]
        [ValidateNotNull]
        public string GuestName { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "Name-TargetNativeHost-Azure")]
        [Parameter(Mandatory = true, ParameterSetName = "Id-TargetNativeHost-Azure")]
        [ValidateNotNull]
        public string HostAzureID { get; set; }
        #endregion

        public override string DefaultParameterSetName()
        {
            // With no selector bound, the schedule is picked by Id and a TargetID is expected.
            return "Id-TargetID";
        }

        public override bool UpdateObject(Schedule model)
        {
            // Example: TargetID 7 on a schedule whose TargetIDs is null fails here. The string
            // passed names TargetNativeHosts, the other collection.
            if (TargetID > 0 && model.TargetIDs == null)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_SCHEDULETARGET_INVALID_SCHEDULE_TARGET_TYPE, "TargetNativeHosts");
            }
            // Example: PoolId 3 on a schedule with null TargetNativeHosts fails. The message
            // argument here is TargetIDs.
            if (PoolId > 0 && model.TargetNativeHosts == null)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_SCHEDULETARGET_INVALID_SCHEDULE_TARGET_TYPE, "TargetIDs");
            }

            return base.UpdateObject(model);
        }
    }

    public class BaseSetScheduleTargetProc<T> : SetListObjProc<T, Schedule>
        where T : BaseSetScheduleTargetProcModel
    {
        public BaseSetScheduleTargetProc(Context context) : base(context, Core.RASObject.NoTable) { }

        protected override void PreProcess()
        {
            // ScheduleObjType is cast directly to a RASObject table id, as in the other schedule
            // processes.
            m_TableId = (Core.RASObject)InputModel.ObjType;
        }
    }
}
