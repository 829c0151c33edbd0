/*
 * Holds one published VDI guest: its id and name, its host's id and name, and its type. Serialize
 * reads or writes all five values on the given XML node. CompareToValues orders objects by the
 * base fields first and then by these values in that same order, so sorting groups guests by id
 * before name, host or type.
 */
using System;
using System.Xml;
namespace RASAdminEngine.Core.OutputModels
{
    public class PubVDIGuestObj : RASBaseGenericObj, IComparable<PubVDIGuestObj>
    {
        public string VDIGuestId { get; internal set; }
        public string VDIGuestName { get; internal set; }
        public uint VDIHostId { get; internal set; }
        public string VDIHostName { get; internal set; }
        public VDIPubGuestType Type { get; internal set; }
         
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            VDIGuestId = RASSerialize.Property(VDIGuestId, bLoad, ref parentNode, "GuestID");
            VDIGuestName = RASSerialize.Property(VDIGuestName, bLoad, ref parentNode, "GuestName");
            VDIHostId = RASSerialize.Property(VDIHostId, bLoad, ref parentNode, "HostID");
            VDIHostName = RASSerialize.Property(VDIHostName, bLoad, ref parentNode, "HostName");
            Type = RASSerialize.Property(Type, bLoad, ref parentNode, "Typ");
        }

        /// <summary>
        /// The first field that differs ends the comparison. For example, two guests with equal ids
        /// but names "A" and "B" return a negative value without looking at host or type.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int retVal = base.CompareToValues(other);
            if (retVal != 0)
                return retVal;

            if (!(other is PubVDIGuestObj))
                return CompareTypes(other);

            var otherpub = other as PubVDIGuestObj;
            retVal = VDIGuestId.CompareTo(otherpub.VDIGuestId);
            if (retVal != 0)
                return retVal;
            retVal = VDIGuestName.CompareTo(otherpub.VDIGuestName);
            if (retVal != 0)
                return retVal;
            retVal = VDIHostId.CompareTo(otherpub.VDIHostId);
            if (retVal != 0)
                return retVal;
            retVal = VDIHostName.CompareTo(otherpub.VDIHostName);
            if (retVal != 0)
                return retVal;
            retVal = Type.CompareTo(otherpub.Type);
            
            return retVal;
        }

        public new int CompareTo(PubVDIGuestObj other)
        {
            return base.CompareTo(other);
        }

        /// <summary>
        /// Returns 0 as its table id, as RASAdminSession and RASCustomPermission also do.
        /// </summary>
        internal override uint GetDBTableID()
        {
            return 0;
        }

        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }
    }
}
