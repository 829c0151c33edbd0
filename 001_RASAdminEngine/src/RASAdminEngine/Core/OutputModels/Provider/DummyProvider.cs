/*
 * Reuses the base VDI provider model for a dummy kind. Type and Version reinterpret the shared
 * m_Type and m_Version through their own enums, and GetHypervisorType casts
 * ProviderMajorTypeDummy.Dummy to ProviderMajorType.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    public class DummyProvider : BaseVDIProvider
    {
        public ProviderMajorTypeDummy Type
        {
            get => (ProviderMajorTypeDummy)m_Type;
            internal set => m_Type = (ProviderMajorType)value;
        }
        public DummyVersion Version
        {
            get => (DummyVersion)m_Version;
            internal set => m_Version = (uint)value;
        }

        public override ProviderMajorType GetHypervisorType() => (ProviderMajorType)ProviderMajorTypeDummy.Dummy;
    }
}
