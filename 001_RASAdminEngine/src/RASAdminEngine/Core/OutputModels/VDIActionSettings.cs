/*
 * Holds a VDI session-handling profile: a reset timeout, what to do with the session, and which
 * action to take after how many seconds. Serialize maps the four properties to XML. Comparison
 * checks them in declaration order after the base values, and the hash XORs them with the base
 * hash.
 */
using System;
using RASAdminEngine.Core.OutputModels.HostPool;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIActionSettings : RASBaseGenericObj, IComparable<VDIActionSettings>
    {
        #region Public Properties

        public UInt32 SessionResetTimeoutSec { get; internal set; }
        public SessionAction SessionAction { get; internal set; }
        public PerformAction PerformAction { get; internal set; }
        public UInt32 PerformActionAfterSec { get; internal set; }

        #endregion

        /// <summary>
        /// These defaults apply until Serialize loads real values: no reset timeout, disconnect the
        /// session, do nothing afterwards, and a delay of 7200 seconds, which is two hours.
        /// </summary>
        public VDIActionSettings()
        {
            SessionResetTimeoutSec = 0;
            SessionAction = SessionAction.Disconnect;
            PerformAction = PerformAction.DoNothing;
            PerformActionAfterSec = 7200;
        }

        internal override uint GetDBTableID()
        {
            return 28; // VDI OID
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Action Settings";
        }

        /// <summary>
        /// The two session fields always use parentNode. The two action fields use the
        /// VDIDefaultSettings child when there is one and otherwise fall back to parentNode itself,
        /// so both flat and nested layouts serialize.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            SessionResetTimeoutSec = RASSerialize.Property<UInt32>(SessionResetTimeoutSec, bLoad, ref parentNode, "VDISessionResetTimeout", true);
            SessionAction = RASSerialize.Property<SessionAction>(SessionAction, bLoad, ref parentNode, "VDIOnSession", true);
            
            XmlNode defaultActionNode = parentNode.SelectSingleNode("VDIDefaultSettings");
            if (defaultActionNode == null)
                defaultActionNode = parentNode;
            PerformAction = RASSerialize.Property<PerformAction>(PerformAction, bLoad, ref defaultActionNode, "OnDisconnectMode", true);
            PerformActionAfterSec = RASSerialize.Property<UInt32>(PerformActionAfterSec, bLoad, ref defaultActionNode, "OnDisconnectTimeout", true);
        }
        /// <summary>
        /// Compares the base values first, then the type, then each field in turn, and the first
        /// nonzero result wins. Two settings that differ only in PerformActionAfterSec, say 3600
        /// against 7200, compare as -1.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result = base.CompareToValues(other);
            if (result != 0) return result;
            if (!(other is VDIActionSettings)) return CompareTypes(other);
            VDIActionSettings otherSett = (VDIActionSettings)other;
            result = SessionResetTimeoutSec.CompareTo(otherSett.SessionResetTimeoutSec);
            if (result != 0) return result;
            result = SessionAction.CompareTo(otherSett.SessionAction);
            if (result != 0) return result;
            result = PerformAction.CompareTo(otherSett.PerformAction);
            if (result != 0) return result;
            result = PerformActionAfterSec.CompareTo(otherSett.PerformActionAfterSec);
            return result;
        }

        public override int GetHashCode()
        {
            return
                base.GetHashCode() ^
                SessionResetTimeoutSec.GetHashCode() ^ SessionAction.GetHashCode() ^
                PerformAction.GetHashCode() ^ PerformActionAfterSec.GetHashCode();
        }

        public int CompareTo(VDIActionSettings other)
        {
            return base.CompareTo(other);
        }
    }
}
