/*
 * Holds a site's load-balancing settings: the method, which counters are used, reconnection rules,
 * timeouts, the CPU exclusion list and whether the settings replicate. Serialize maps each
 * property to an XML element, except that the CPU balancing flag is stored as a numeric trigger
 * value rather than a boolean. CompareToValues orders objects by the base fields, then by the
 * exclusion list as a set, then by each setting in a fixed order.
 */
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASLBSettings : RASBaseGenericObj, IComparable<RASLBSettings>
    {
        public List<string> CPUExcludeList { get; internal set; }
        public LBMethod Method { get; internal set; }
        public bool CPUCounter { get; internal set; }
        public bool MemoryCounter { get; internal set; }
        public bool SessionsCounter { get; internal set; }
        public bool ReconnectDisconnect { get; internal set; }
        public bool ReconnectUsingIPOnly { get; internal set; }
        public bool ReconnectUser { get; internal set; }
        public bool DisableRDSLB { get; internal set; }
        public uint DeadTimeout { get; internal set; }
        public uint RefreshTimeout { get; internal set; }
        public bool EnableCPULB { get; internal set; }
        public uint ConnReqMax { get; internal set; }
        public bool Replicate { get; internal set; }
        /// <summary>
        /// Hides the inherited SiteId to give a public getter and an internal setter over the
        /// shared m_SiteId field.
        /// </summary>
        public new uint SiteId { get { return m_SiteId; } internal set { m_SiteId = value; } }

        /// <summary>
        /// Starts with an empty exclusion list, so Serialize and comparison can use it without a
        /// null check.
        /// </summary>
        public RASLBSettings()
        {
            CPUExcludeList = new List<string>();
        }

      
       internal override uint GetDBTableID()
       {
           return 22;
       }

        internal override string GetObjectTableDesc()
        {
            return "RAS Loadbalancer settings";
        } 

      
         internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            CPUExcludeList = RASSerialize.CSVList(CPUExcludeList, bLoad, ref parentNode, "CPUExcludeList", '*');
            Method = RASSerialize.Property(Method, bLoad, ref parentNode, "Method");
            CPUCounter = RASSerialize.Property(CPUCounter, bLoad, ref parentNode, "CPUCounter");
            MemoryCounter = RASSerialize.Property(MemoryCounter, bLoad, ref parentNode, "MemoryCounter");
            SessionsCounter = RASSerialize.Property(SessionsCounter, bLoad, ref parentNode, "SessionsCounter");
            ReconnectDisconnect = RASSerialize.Property(ReconnectDisconnect, bLoad, ref parentNode, "ReconnectDisconnect");
            ReconnectUsingIPOnly = RASSerialize.Property(ReconnectUsingIPOnly, bLoad, ref parentNode, "ReconnectUsingIPOnly");
            ReconnectUser = RASSerialize.Property(ReconnectUser, bLoad, ref parentNode, "ReconnectUser");
            DisableRDSLB = RASSerialize.Property(DisableRDSLB, bLoad, ref parentNode, "DisableRDSLB");
            DeadTimeout = RASSerialize.Property(DeadTimeout, bLoad, ref parentNode, "DeadTimeout");
            RefreshTimeout = RASSerialize.Property(RefreshTimeout, bLoad, ref parentNode, "RefreshTimeout");
            ConnReqMax = RASSerialize.Property(ConnReqMax, bLoad, ref parentNode, "ConnReqMax");            
            Replicate = RASSerialize.Property(Replicate, bLoad, ref parentNode, "RepLB");

            // EnableCPULB has no element of its own: it is derived from TrigValue on load and
            // written back through TrigValue on save.
            uint trigVal = 0;
            if (bLoad)
            {
                // Any nonzero trigger value enables CPU balancing; for example, 80 loads as true
                // and 0 loads as false.
                trigVal = RASSerialize.Property(trigVal, bLoad, ref parentNode, "TrigValue");
                EnableCPULB = (trigVal != 0);

            }else
            {
                // Saving writes 95 when enabled and 0 when disabled, so a loaded value of 80 is
                // written back as 95. Only the on/off state survives a round trip.
                trigVal = EnableCPULB ? 95u : 0u;
                trigVal = RASSerialize.Property(trigVal, bLoad, ref parentNode, "TrigValue");
            }
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int retVal = base.CompareToValues(other);
            if (retVal != 0)
                return retVal;

            if (!(other is RASLBSettings))
                return CompareTypes(other);
            var o = other as RASLBSettings;

            // The exclusion lists are compared as sets with Except, so order and duplicates are
            // ignored: {"a","b"} and {"b","a","a"} are equal. An entry found only in this list
            // gives -1, and an entry found only in the other gives 1.
            var eCPUExcludeList = CPUExcludeList.Except(o.CPUExcludeList);
            if (eCPUExcludeList.Count() > 0)
                return -1;
            if (o.CPUExcludeList.Except(CPUExcludeList).Count() > 0)
                return 1;

            // The remaining settings break ties one at a time in this order. The first difference
            // decides, so Method outranks every boolean and timeout below it.
            retVal = Method.CompareTo(o.Method);
            if (retVal != 0)
                return retVal;
            retVal = CPUCounter.CompareTo(o.CPUCounter);
            if (retVal != 0)
                return retVal;
            retVal = MemoryCounter.CompareTo(o.MemoryCounter);
            if (retVal != 0)
                return retVal;
            retVal = SessionsCounter.CompareTo(o.SessionsCounter);
            if (retVal != 0)
                return retVal;
            retVal = ReconnectDisconnect.CompareTo(o.ReconnectDisconnect);
            if (retVal != 0)
                return retVal;
            retVal = ReconnectUsingIPOnly.CompareTo(o.ReconnectUsingIPOnly);
            if (retVal != 0)
                return retVal;
            retVal = ReconnectUser.CompareTo(o.ReconnectUser);
            if (retVal != 0)
                return retVal;
            retVal = DisableRDSLB.CompareTo(o.DisableRDSLB);
            if (retVal != 0)
                return retVal;
            retVal = DeadTimeout.CompareTo(o.DeadTimeout);
            if (retVal != 0)
                return retVal;
            retVal = RefreshTimeout.CompareTo(o.RefreshTimeout);
            if (retVal != 0)
                return retVal;
            retVal = EnableCPULB.CompareTo(o.EnableCPULB);
            if (retVal != 0)
                return retVal;
            retVal = ConnReqMax.CompareTo(o.ConnReqMax);
            if (retVal != 0)
                return retVal;
            retVal = Replicate.CompareTo(o.Replicate);
            return retVal;
        }

        /// <summary>
        /// Combines the base hash with every setting by XOR; the exclusion list contributes the
        /// List object's own hash.
        /// </summary>
        public override int GetHashCode()
        {            
            return base.GetHashCode() ^ CPUExcludeList.GetHashCode() ^ Method.GetHashCode() ^ CPUCounter.GetHashCode() ^ MemoryCounter.GetHashCode() ^
                SessionsCounter.GetHashCode() ^ ReconnectDisconnect.GetHashCode() ^ ReconnectUsingIPOnly.GetHashCode() ^ ReconnectUser.GetHashCode() ^
                DisableRDSLB.GetHashCode() ^ DeadTimeout.GetHashCode() ^ RefreshTimeout.GetHashCode() ^ EnableCPULB.GetHashCode() ^ ConnReqMax.GetHashCode() ^ Replicate.GetHashCode();
        }

        /// <summary>
        /// Hides the inherited CompareTo to provide the typed IComparable&lt;RASLBSettings&gt;
        /// method, and forwards to the base implementation.
        /// </summary>
        public new int CompareTo(RASLBSettings other)
        {
            return base.CompareTo(other);
        }
    }
}
