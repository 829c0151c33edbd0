/*
 * Defines three kinds of VDI pool member: a guest, a native pool, and a template guest. Each
 * extends VDIPoolMember and sets its kind in its constructor. Serialize runs the base first and
 * then moves each extra field through RASSerialize.Property, so one method handles loading and
 * saving depending on bLoad. For ordering, CompareToValues first defers to the base, then falls
 * back to CompareTypes when the other object is a different kind, and only then compares the
 * fields of its own kind. GetHashCode uses XOR to combine the base hash with those same fields.
 */
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIPoolMemberGuest : VDIPoolMember, IComparable<VDIPoolMemberGuest>
    {
        public uint VDIHostId { get; internal set; }
        public string VDIGuestId { get; internal set; }
        public uint VDITemplateId { get; internal set; }
        public string VDINPoolID { get; internal set; }


        public VDIPoolMemberGuest() : base()
        {
            // The kind is fixed here so that code reading Type can distinguish a guest from the
            // other pool member kinds.
            this.Type = VDIPoolMemberType.GUEST;
        }
        internal override string GetObjectTableDesc()
        {
            return "VDI Pool Member (Guest)";
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            // Each field's current value is passed in and the result is stored back. The key names
            // Servers, TID, GID and NPID are also used by the sibling classes for the matching
            // fields.
            VDIHostId = RASSerialize.Property<uint>(VDIHostId, bLoad, ref parentNode, "Servers", true);
            VDITemplateId = RASSerialize.Property<uint>(VDITemplateId, bLoad, ref parentNode, "TID", true);
            VDIGuestId = RASSerialize.Property<string>(VDIGuestId, bLoad, ref parentNode, "GID", true);
            VDINPoolID = RASSerialize.Property<string>(VDINPoolID, bLoad, ref parentNode, "NPID", true);
        }
        /// <summary>
        /// Orders by the base values, then VDIHostId, then VDIGuestId. For example, with equal base
        /// values, hosts 2 and 5 compare negative. With the same host, a null id and "a" become ""
        /// and "a", which also compares negative.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iRes = base.CompareToValues(other);
            if (iRes != 0)
            {
                return iRes;
            }
            else if (!(other is VDIPoolMemberGuest))
            {
                return this.CompareTypes(other);
            }

            VDIPoolMemberGuest RASTo = (VDIPoolMemberGuest)other;
            iRes = this.VDIHostId.CompareTo(RASTo.VDIHostId);
            if (iRes != 0)
            {
                return iRes;
            }

            // Null ids are mapped to empty, so a null id and "" compare equal.
            string strVal1 = this.VDIGuestId ?? string.Empty;
            string strVal2 = RASTo.VDIGuestId ?? string.Empty;
            iRes = strVal1.CompareTo(strVal2);
            return iRes;
        }

        /// <summary>
        /// The hash uses the same fields as the comparison, and null ids are mapped to empty as in
        /// the comparison, so a null id and "" hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            string strVal1 = this.VDIGuestId ?? string.Empty;
            return base.GetHashCode() ^ this.VDIHostId.GetHashCode() ^ strVal1.GetHashCode();
        }


        /// <summary>
        /// This is the typed IComparable entry point, and it forwards to the inherited CompareTo.
        /// </summary>
        public int CompareTo(VDIPoolMemberGuest other)
        {
            return base.CompareTo(other);
        }
    }

    public class VDIPoolMemberNativePool : VDIPoolMember, IComparable<VDIPoolMemberNativePool>
    {
        public uint VDIHostId { get; internal set; }
        public string NativePoolId { get; internal set; }


        public VDIPoolMemberNativePool() : base()
        {
            this.Type = VDIPoolMemberType.NATIVEPOOL;
        }
        internal override string GetObjectTableDesc()
        {
            return "VDI Pool Member (Native Pool)";
        }
        /// <summary>
        /// A native pool member stores only its host and pool id in addition to the base fields.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            VDIHostId = RASSerialize.Property<uint>(VDIHostId, bLoad, ref parentNode, "Servers", true);
            NativePoolId = RASSerialize.Property<string>(NativePoolId, bLoad, ref parentNode, "NPID", true);
        }
        /// <summary>
        /// Orders by the base values, then VDIHostId, then NativePoolId, with null pool ids treated
        /// as "".
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iRes = base.CompareToValues(other);
            if (iRes != 0)
            {
                return iRes;
            }
            else if (!(other is VDIPoolMemberNativePool))
            {
                return this.CompareTypes(other);
            }

            VDIPoolMemberNativePool RASTo = (VDIPoolMemberNativePool)other;
            iRes = this.VDIHostId.CompareTo(RASTo.VDIHostId);
            if (iRes != 0)
            {
                return iRes;
            }

            string strVal1 = this.NativePoolId ?? string.Empty;
            string strVal2 = RASTo.NativePoolId ?? string.Empty;
            iRes = strVal1.CompareTo(strVal2);
            return iRes;
        }

        public override int GetHashCode()
        {
            string strVal1 = this.NativePoolId ?? string.Empty;
            return base.GetHashCode() ^ this.VDIHostId.GetHashCode() ^ strVal1.GetHashCode();
        }


        public int CompareTo(VDIPoolMemberNativePool other)
        {
            return base.CompareTo(other);
        }
    }

    public class VDIPoolMemberTemplateGuest : VDIPoolMember, IComparable<VDIPoolMemberTemplateGuest>
    {
        public uint VDITemplateId { get; internal set; }
        public uint VDIHostId { get; internal set; }
        /// <summary>
        /// This id is serialized but is left out of both the comparison and the hash.
        /// </summary>
        internal string VDINPoolID { get; set; }


        public VDIPoolMemberTemplateGuest() : base()
        {
            this.Type = VDIPoolMemberType.TEMPLATEGUEST;
        }
        internal override string GetObjectTableDesc()
        {
            return "VDI Pool Member (Template Guest)";
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            VDITemplateId = RASSerialize.Property<uint>(VDITemplateId, bLoad, ref parentNode, "TID", true);
            VDIHostId = RASSerialize.Property<uint>(VDIHostId, bLoad, ref parentNode, "Servers", true);
            VDINPoolID = RASSerialize.Property<string>(VDINPoolID, bLoad, ref parentNode, "NPID", true);
        }
        /// <summary>
        /// Two template guests with equal base values are ordered only by VDITemplateId. VDIHostId
        /// does not affect the order.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iRes = base.CompareToValues(other);
            if (iRes != 0)
            {
                return iRes;
            }
            else if (!(other is VDIPoolMemberTemplateGuest))
            {
                return this.CompareTypes(other);
            }

            VDIPoolMemberTemplateGuest RASTo = (VDIPoolMemberTemplateGuest)other;
            iRes = this.VDITemplateId.CompareTo(RASTo.VDITemplateId);
            return iRes;
        }

        /// <summary>
        /// Only VDITemplateId is added to the base hash, matching the single field that the
        /// comparison uses.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ this.VDITemplateId.GetHashCode();
        }


        public int CompareTo(VDIPoolMemberTemplateGuest other)
        {
            return base.CompareTo(other);
        }
    }
}
