/*
 * Extends the host pool provisioning settings with an AutoScale section. While AutoScale is set,
 * MaxHosts, PreCreatedHosts, Duration and HostsToCreate read as null and ignore writes.
 * AVDHostPool.UpdateNulls clears AutoScale for personal template pools, which makes those counts
 * visible.
 */
using System.Xml;
using RASAdminEngine.Core.OutputModels.HostPool;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDProvisioningSettings : HostPool.ProvisioningSettings
    {
        /// <summary>
        /// When AutoScale is null, assigning null here throws, because the value is cast to uint
        /// before it is stored.
        /// </summary>
        public uint? MaxHosts { get { return AutoScale != null ? (uint?) null : m_MaxHosts; } internal set { if (AutoScale == null) m_MaxHosts = (uint)value;  } }
        public uint? PreCreatedHosts { get { return AutoScale != null ? (uint?) null : m_PreCreatedHosts; } internal set { if (AutoScale == null) m_PreCreatedHosts = (uint)value; } }
        public uint? Duration { get { return AutoScale != null ? (uint?) null : m_Duration; } internal set { if (AutoScale == null) m_Duration = (uint)value; } }
        internal uint? HostsToCreate { get { return AutoScale != null ? (uint?) null : m_HostsToCreate; } set { if (AutoScale == null) m_HostsToCreate = (uint)value; } }
        public AutoScale AutoScale { get; internal set; }
        public AVDProvisioningSettings() : base()
        {
            AutoScale = new AutoScale();
        }
        internal override string GetObjectTableDesc()
        {
            return "AVD Host Pool Provisioning Settings";
        }
        /// <summary>
        /// A null source is ignored; otherwise the base fields are copied first and AutoScale is
        /// then taken by assignment.
        /// </summary>
        public void CopyFrom(AVDProvisioningSettings other)
        {
            if (other == null)
                return;
            base.CopyFrom(other);
            AutoScale = other.AutoScale;
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // AutoScale is handled before the base fields and skipped once it has been cleared.
            if (AutoScale != null)
                AutoScale.Serialize(bLoad, ref parentNode);
            base.Serialize(bLoad, ref parentNode);
        }
    }
}
