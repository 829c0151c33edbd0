/*
 * Holds the default notification timing for a site: a grace period and a notification interval,
 * each with its own enable flag, plus whether to wait until recovery. Serialize maps these values
 * to XML elements. RASNotificationEvent keeps one of these objects to hold its own timing values
 * and passes it on when site defaults are requested.
 */
using RASAdminEngine.Core.Process;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASNotificationDefaults : RASBaseGenericObj, IComparable<RASNotificationDefaults>
    {
        public uint GracePeriod { get; internal set; }
        public bool EnableGracePeriod { get; internal set; }
        public uint Interval { get; internal set; }
        public bool EnableInterval { get; internal set; }
        public bool WaitUntilRecovered { get; internal set; }
        

        internal override uint GetDBTableID()
        {
            return 49;
        }

        /// <summary>
        /// Returns 34 as its default type, the only override of GetDefaultType in these files. It
        /// shares table id 49 with RASNotificationEvent.
        /// </summary>
        internal override uint GetDefaultType()
        {
            return 34;
        }

        internal override string GetObjectTableDesc()
        {
            return "Default notification settings.";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            GracePeriod = RASSerialize.Property(GracePeriod, bLoad, ref parentNode, "GracePeriodValue");
            // Each enable flag and its value use separate elements: GracePeriod holds the flag and
            // GracePeriodValue the number, and NotifInterval and NotifIntervalValue work the same
            // way.
            EnableGracePeriod = RASSerialize.Property(EnableGracePeriod, bLoad, ref parentNode, "GracePeriod");
            EnableInterval = RASSerialize.Property(EnableInterval, bLoad, ref parentNode, "NotifInterval");
            Interval = RASSerialize.Property(Interval, bLoad, ref parentNode, "NotifIntervalValue");
            WaitUntilRecovered = RASSerialize.Property(WaitUntilRecovered, bLoad, ref parentNode, "WaitUntilRecovered");
            
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            if (!(other is RASNotificationDefaults))
                return CompareTypes(other);
            var o = other as RASNotificationDefaults;
            return base.CompareToValues(other) | EnableGracePeriod.CompareTo(o.EnableGracePeriod) | GracePeriod.CompareTo(o.GracePeriod) | EnableInterval.CompareTo(o.EnableInterval)
                | Interval.CompareTo(o.Interval) | WaitUntilRecovered.CompareTo(o.WaitUntilRecovered);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^EnableGracePeriod.GetHashCode() ^ GracePeriod.GetHashCode() ^ EnableInterval.GetHashCode() ^ Interval.GetHashCode() ^ WaitUntilRecovered.GetHashCode();
        }

        /// <summary>
        /// Calls CompareToValues directly instead of the base CompareTo, so objects of other types
        /// are handled by CompareTypes inside it.
        /// </summary>
        public new int CompareTo(RASNotificationDefaults other)
        {
            return CompareToValues(other);
        }

      
    }
}
