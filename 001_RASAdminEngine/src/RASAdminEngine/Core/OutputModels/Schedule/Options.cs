/*
 * Carries the option fields of a schedule entry and maps them to and from an XML node. UpdateNulls
 * sets to null every option that does not apply to a given object type, target and action.
 * Serialize then passes each nullable property, null or not, through RASSerialize's IfNotNull
 * helpers under its own element name. The table ID given to the constructor is the value
 * GetDBTableID reports.
 */
using RASSerializeLib.Interfaces;
using System.Collections.Generic;

namespace RASAdminEngine.Core.OutputModels.Schedule
{
    public class Options : RASBaseGenericListObj
    {
        /// <summary>
        /// Schedule object type taken from the constructor; cast to uint, it is the value
        /// GetDBTableID returns.
        /// </summary>
        internal ScheduleObjType m_TableID;
		
		public uint? PoolMembersType { get; internal set; }

        public uint? PercentageMembers { get; internal set; }

        public uint? MembersToStart { get; internal set; }

        public uint? PowerOnAssignedPoolMembers { get; internal set; }

        public List<ScheduleMessage> Messages { get; internal set; }

        public bool? EnableDrainMode { get; internal set; }

        public uint? ForceServerRebootAfter { get; internal set; }

        public bool? EnforceScheduleInactiveHost { get; internal set; }

        public bool? OnDisable { get; internal set; }

        public Options() : base()
        {
            // Without an argument the ID is the enum's zero value, and Messages starts as an empty
            // list rather than null.
            m_TableID = 0;
            Messages = new List<ScheduleMessage>();
        }

        public Options(ScheduleObjType tableID) : base()
        {
            m_TableID = tableID;
            Messages = new List<ScheduleMessage>();
        }

        internal override uint GetDBTableID()
        {
            return (uint)m_TableID;
        }

        internal override string GetObjectTableDesc()
        {
            return "Schedule";
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }

        /// <summary>
        /// Each option survives only for the combinations it serves. Example: VDI, HostPool,
        /// Startup keeps the four power-on fields and nulls the rest. Reboot on any target keeps
        /// Messages, EnforceScheduleInactiveHost, EnableDrainMode and ForceServerRebootAfter, and
        /// nulls the power-on fields and OnDisable.
        /// </summary>
        internal void UpdateNulls(ScheduleObjType objType, ScheduleTargetType targetType, ScheduleActionType action)
        {
            if (targetType != ScheduleTargetType.HostPool || action != ScheduleActionType.Startup)
            {
                PoolMembersType = null;
                PercentageMembers = null;
                MembersToStart = null;
            }
            // All three conditions are needed, so a HostPool startup on a non-VDI object still
            // loses this field.
            if (objType != ScheduleObjType.VDI || targetType != ScheduleTargetType.HostPool || action != ScheduleActionType.Startup)
                PowerOnAssignedPoolMembers = null;
            // Nulling Messages here replaces the list the constructor created, so later code must
            // allow a null list.
            if (action != ScheduleActionType.Disable && action != ScheduleActionType.Reboot && action != ScheduleActionType.Shutdown)
            {
                Messages = null;
                EnforceScheduleInactiveHost = null;
            }
            if (action != ScheduleActionType.Reboot && action != ScheduleActionType.Shutdown)
            {
                EnableDrainMode = null;
                ForceServerRebootAfter = null;
            }
            if (action != ScheduleActionType.Disable)
                OnDisable = null;
        }

        /// <summary>
        /// Messages goes through the list helper at Messages/Msg_0. Each scalar result is assigned
        /// back, so a load replaces the property.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            RASSerialize.ListIfNotNull(Messages, bLoad, ref parentNode, "Messages/Msg_0");
            EnforceScheduleInactiveHost = RASSerialize.PropertyIfNotNull(
                EnforceScheduleInactiveHost, bLoad, ref parentNode, "EnforceOnInactive", false);
            OnDisable = RASSerialize.PropertyIfNotNull(
                OnDisable, bLoad, ref parentNode, "OnSchedDis", false);
            EnableDrainMode = RASSerialize.PropertyIfNotNull(
                EnableDrainMode, bLoad, ref parentNode, "DrainMode", false);
            ForceServerRebootAfter = RASSerialize.PropertyIfNotNull(
                ForceServerRebootAfter, bLoad, ref parentNode, "ForceAfter", false);
            PoolMembersType = RASSerialize.PropertyIfNotNull(
                PoolMembersType, bLoad, ref parentNode, "PowerOnType", false);
            PercentageMembers = RASSerialize.PropertyIfNotNull(
                PercentageMembers, bLoad, ref parentNode, "PowerOnPercentage", false);
            MembersToStart = RASSerialize.PropertyIfNotNull(
                MembersToStart, bLoad, ref parentNode, "NoServersPowerOn", false);
            PowerOnAssignedPoolMembers = RASSerialize.PropertyIfNotNull(
                PowerOnAssignedPoolMembers, bLoad, ref parentNode, "PowerOnAllAssignedGuests", false);
        }
    }
}
