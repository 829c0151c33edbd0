/*
 * Adds a public Threshold and Direction to a notification event. Both are backed by the event's
 * internal threshold fields, so the base class's Serialize already reads and writes them under
 * Threshold and ThresholdDir.
 */
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASNotificationResource : RASNotificationEvent
    {
        public uint Threshold { get { return  m_Threshold; } internal set { m_Threshold = value; } }
        public ThresholdDirection Direction { get { return m_ThresholdDirection; } set { m_ThresholdDirection = value; } }

        protected override int CompareToValues(RASBaseObjWithId other)
        {
            if (!(other is RASNotificationResource))
                return CompareTypes(other);
            var o = other as RASNotificationResource;
            return base.CompareToValues(o) | Threshold.CompareTo(o.Threshold) | Direction.CompareTo(o.Direction);
        }
    }
}
