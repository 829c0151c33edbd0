/*
 * Adds one member to a VDI pool. Validate checks, for each member type, which of VDIHostId,
 * VDIGuestId, NativePoolId and VDITemplateId must or must not be given. UpdateObject then builds a
 * member of that type, gives it the next id from the pool's counter and copies the matching ids
 * onto it. It appends the member only if it matches the type of the pool's existing members. The
 * created member is kept on the model in vdiPoolMember.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class AddVDIPoolMemberProcModel : VDIPoolMemberProcModel
    {
        [Parameter(Mandatory = true)]
        public VDIPoolMemberType Type { get; set; }
        [Parameter(Mandatory = true)]
        [@ValidateLength(1, 255)]
        public string Name { get; set; }
        [Parameter(Mandatory = false)]
        [@ValidateRange(1u, 4294967295u)]
        public uint? VDIHostId { get; set; }
        [Parameter(Mandatory = false)]
        [@ValidateLength(1, 255)]
        public string VDIGuestId { get; set; }
        [Parameter(Mandatory = false)]
        [@ValidateLength(1, 255)]
        public string NativePoolId { get; set; }
        [Parameter(Mandatory = false)]
        [@ValidateRange(1u, 4294967295u)]
        public uint? VDITemplateId { get; set; }

        /// <summary>
        /// Internal, so it is reachable from other code in the same assembly but is not exposed as
        /// a parameter.
        /// </summary>
        internal VDIPoolMember vdiPoolMember { get; set; }

        public override bool UpdateObject(VDIPool model)
        {
            // When the factory yields null, UpdateObject returns false without touching the pool.
            vdiPoolMember = VDIPoolMember.GetNewVDIPoolMemberObject(Type);
            if (vdiPoolMember == null)
                return false;
            if (!string.IsNullOrEmpty(Name))
                vdiPoolMember.Name = Name;
            // Pre-increment advances the pool's counter before use, so a pool whose
            // PoolMemberIndex is 4 stores 5 and gives the new member id 5.
            vdiPoolMember.Id = ++model.PoolMemberIndex;
            // Each cast relies on the factory having returned the subtype that matches Type; only
            // the ids relevant to that type are copied.
            switch (this.Type)
            {
                case VDIPoolMemberType.ALLGUESTINHOST:
                    if (VDIHostId.HasValue)
                        ((VDIPoolMemberAllGuestInHost)vdiPoolMember).VDIHostId = VDIHostId.Value;
                    break;
                case VDIPoolMemberType.GUEST:
                    if (VDIHostId.HasValue)
                        ((VDIPoolMemberGuest)vdiPoolMember).VDIHostId = VDIHostId.Value;
                    if (!string.IsNullOrEmpty(VDIGuestId))
                        ((VDIPoolMemberGuest)vdiPoolMember).VDIGuestId = VDIGuestId;
                    break;
                case VDIPoolMemberType.NATIVEPOOL:
                    if (VDIHostId.HasValue)
                        ((VDIPoolMemberNativePool)vdiPoolMember).VDIHostId = VDIHostId.Value;
                    if (!string.IsNullOrEmpty(NativePoolId))
                        ((VDIPoolMemberNativePool)vdiPoolMember).NativePoolId = NativePoolId;
                    break;
                case VDIPoolMemberType.TEMPLATEGUEST:
                    if (VDITemplateId.HasValue)
                        ((VDIPoolMemberTemplateGuest)vdiPoolMember).VDITemplateId = VDITemplateId.Value;
                    break;
            }

            // All members of a pool share one type, taken from the first member. For example, a
            // pool holding GUEST members rejects a NATIVEPOOL member, while an empty pool accepts
            // any type.
            if (model.Members.Count > 0 && model.Members[0].Type != vdiPoolMember.Type)
                throw new RASOperationException("The VDI Pool Member must be of type " + model.Members[0].GetObjectTableDesc(), RASErrorCategory.InvalidOperation);
            model.Members.Add(vdiPoolMember);
            return true;
        }

        /// <summary>
        /// Each flag says whether its parameter is required (true) or forbidden (false); any
        /// mismatch throws with that parameter's name.
        /// </summary>
        void ValidateHelperFunction(bool bVDIHostId, bool bVDIGuestId, bool bNativePoolId, bool bVDITemplateId)
        {
            if (bVDIHostId == true && !VDIHostId.HasValue)
                throw new RASOperationException("Parameter VDIHostId must be specified", RASErrorCategory.InvalidOperation);
            if (bVDIHostId == false && VDIHostId.HasValue)
                throw new RASOperationException("Parameter VDIHostId must not be specified", RASErrorCategory.InvalidOperation);
            if (bVDIGuestId == true && string.IsNullOrEmpty(VDIGuestId))
                throw new RASOperationException("Parameter VDIGuestId must be specified", RASErrorCategory.InvalidOperation);
            if (bVDIGuestId == false && !string.IsNullOrEmpty(VDIGuestId))
                throw new RASOperationException("Parameter VDIGuestId must not be specified", RASErrorCategory.InvalidOperation);
            if (bNativePoolId == true && string.IsNullOrEmpty(NativePoolId))
                throw new RASOperationException("Parameter NativePoolId must be specified", RASErrorCategory.InvalidOperation);
            if (bNativePoolId == false && !string.IsNullOrEmpty(NativePoolId))
                throw new RASOperationException("Parameter NativePoolId must not be specified", RASErrorCategory.InvalidOperation);
            if (bVDITemplateId == true && !VDITemplateId.HasValue)
                throw new RASOperationException("Parameter VDITemplateId must be specified", RASErrorCategory.InvalidOperation);
            if (bVDITemplateId == false && VDITemplateId.HasValue)
                throw new RASOperationException("Parameter VDITemplateId must not be specified", RASErrorCategory.InvalidOperation);
        }
        public override bool Validate()
        {
            // ALLGUESTINHOST needs only VDIHostId, GUEST needs VDIHostId and VDIGuestId,
            // NATIVEPOOL needs VDIHostId and NativePoolId, and TEMPLATEGUEST needs only
            // VDITemplateId; all other ids must be absent. A Type outside these four passes
            // without checks.
            switch (Type)
            {
                case VDIPoolMemberType.ALLGUESTINHOST:
                    ValidateHelperFunction(true, false, false, false);
                    break;
                case VDIPoolMemberType.GUEST:
                    ValidateHelperFunction(true, true, false, false);
                    break;
                case VDIPoolMemberType.NATIVEPOOL:
                    ValidateHelperFunction(true, false, true, false);
                    break;
                case VDIPoolMemberType.TEMPLATEGUEST:
                    ValidateHelperFunction(false, false, false, true);
                    break;
            }
            return true;
        }

    }
}
