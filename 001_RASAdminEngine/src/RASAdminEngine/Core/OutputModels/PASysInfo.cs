/*
 * Describes a system-information status entry built on ServerStatusInfo. It reports 7 as both its
 * table id and its status object type, reuses the base class's XML fields and adds AgentState, and
 * leaves hashing and typed comparison to the base class. Serialize runs the base class first and
 * then AgentState on the same node, when loading and when saving.
 */
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class PASysInfo : ServerStatusInfo, IComparable<PASysInfo>
    {
        public PASysInfo()
        {
        }

        // ===================================
        //    RASBaseObj Abstract Implementation
        // ===================================

        internal override uint GetDBTableID()
        {
            return 7;
        }

        internal override uint GetStatusObjType()
        {
            return 7;
        }

        internal override string GetObjectTableDesc()
        {
            return "PA Status System Information";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            AgentState = RASSerialize.Property(AgentState, bLoad, ref parentNode, "DisabledReason", false);
        }


        /// <summary>
        /// Orders by the base fields first. Against an object of another type it falls back to
        /// CompareTypes; between two PASysInfo objects it adds no fields of its own.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int retVal = base.CompareToValues(other);
            if (retVal != 0)
                return retVal;

            if (!(other is PASysInfo))
                return CompareTypes(other);
            return retVal;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public new int CompareTo(PASysInfo other)
        {
            return base.CompareTo(other);
        }
    }
}
