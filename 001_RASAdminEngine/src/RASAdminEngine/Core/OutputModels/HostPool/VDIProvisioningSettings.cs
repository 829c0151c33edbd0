/*
 * Exposes the inherited host-count and duration counters of provisioning settings as public
 * properties for VDI host pools, while HostsToCreate stays internal. Serializing and copying
 * behave exactly as in the base class.
 */
using RASSerializeLib.Interfaces;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.HostPool
{
    /// <summary>
    /// Provisioning settings for VDI host pool
    /// </summary>
    public class VDIProvisioningSettings : ProvisioningSettings
    {
        /// <summary>
        /// Reads and writes the base m_MaxHosts, so both names always share one value.
        /// </summary>
        public new UInt32 MaxHosts
        {
            get { return m_MaxHosts; }
            internal set { m_MaxHosts = value; }
        }
        public new UInt32 PreCreatedHosts
        {
            get { return m_PreCreatedHosts; }
            internal set { m_PreCreatedHosts = value; }
        }
        public new UInt32 Duration
        {
            get { return m_Duration; }
            internal set { m_Duration = value; }
        }
        internal new UInt32 HostsToCreate
        {
            get { return m_HostsToCreate; }
            set { m_HostsToCreate = value; }
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Host Pool Provisioning Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
        }

        /// <summary>
        /// Hides the base CopyFrom behind a VDI-typed parameter. A null source is ignored, and
        /// everything else is the base copy.
        /// </summary>
        public new void CopyFrom(VDIProvisioningSettings other)
        {
            if (other == null)
                return;
            base.CopyFrom(other);
        }
    }
}
