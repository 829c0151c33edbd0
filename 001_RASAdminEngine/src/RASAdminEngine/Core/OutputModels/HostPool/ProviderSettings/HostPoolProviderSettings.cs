using RASAdminEngine.Core.OutputModels.Provider;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.HostPool.ProviderSettings
{
    /// <summary>
    /// Provider settings for host pool
    /// </summary>
    public class HostPoolProviderSettings : RASBaseGenericObj
    {
        public VCenterProviderSettings VCenter { get; internal set; }
        internal ProviderMajorType m_ProviderType { get; set; }

        public HostPoolProviderSettings()
        {
            // VCenter starts non-null and in host-pool mode, so its datastores use the
            // ';'-separated form.
            VCenter = new VCenterProviderSettings(isHostPoolSetting: true);
        }

        internal override string GetObjectTableDesc()
        {
            return "Host Pool Provider Settings";
        }

        // The provider settings of a host may have objects which may not be serialized successfully based on its provider types (not VMware vCenter or VMware Cloud),
        // we have to set the rest objects to null after serialization.
        internal bool UpdateNullsAndReturnIfAllNull(ProviderMajorType providerType)
        {
            // Here is the rule:
            // Valid VCenter means this is a VMwarevCenter settings.
            if (providerType != ProviderMajorType.VMwarevCenter &&
                providerType != ProviderMajorType.VMwareCloud)
            {
                // Any provider other than vCenter or VMware Cloud drops the vCenter settings. The
                // method then returns true, meaning no provider object remains.
                VCenter = null;
            }
            // if all the items are null
            if (VCenter == null)
            {
                return true;
            }
            return false;
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // ProviderType is handled before VCenter. The null-conditional call skips VCenter once
            // UpdateNullsAndReturnIfAllNull has cleared it.
            m_ProviderType = RASSerialize.Property(m_ProviderType, bLoad, ref parentNode, "ProviderType", false);
            VCenter?.Serialize(bLoad, ref parentNode);
        }
    }
}
