/*
 * Gives a VM record VDI host status views: host and template tests, the parent pool ID, the
 * assignment and its device owner, and the disk optimization state. Every property maps onto VM
 * fields or helpers; the copy constructor fills it from another VM.
 */
using System;
using RASAdminEngine.Core.Exceptions;
using RASSerializeLib.Interfaces;
using static RASAdminEngine.Core.OutputModels.RDPSession;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIHostStatus: VM
    {
        /// <summary>
        /// True once an agent version string is present; null and empty both count as not a host.
        /// </summary>
        internal bool IsHost 
        { 
            get { return !String.IsNullOrEmpty(m_AgentVersion); } 
        }

        /// <summary>
        /// Any template type other than TemplateType_None marks the VM as a template.
        /// </summary>
        internal bool IsTemplate
        {
            get { return m_TemplateType != (uint)TemplateType.TemplateType_None; }
        }

        public uint VDIHostPoolId   // Pool ID parent object
        {
            get { return m_VDIHostPoolID; }
            internal set { m_VDIHostPoolID = value; }
        }

        /// <summary>
        /// Both reads and writes go through the assignment helpers, so the value is derived and is
        /// not stored in a field here.
        /// </summary>
        public HostAssignmentType? Assignment { get => GetAssignmentType(); internal set => SetAssignmentType(value); }
        /// <summary>
        /// Reads and writes the owner name kept for the Device assignment type.
        /// </summary>
        public String Device { get => GetOwnerName(HostAssignmentType.Device); internal set => SetOwnerName(HostAssignmentType.Device, value); }
        public DiskCostOptimizationState DiskOptimizationState { get => m_DiskOptimizationState; internal set => m_DiskOptimizationState = value; }

        public VDIHostStatus()
        {
        }

        /// <summary>
        /// Rejects a null source with the engine's invalid-data error before copying.
        /// </summary>
        public VDIHostStatus(VM otherVM)
        {
            if (otherVM == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            CopyFrom(otherVM);
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Host Status";
        }
    }
}
