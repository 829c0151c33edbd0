/*
 * Declares four image-selection object types: marketplace version, offer, publisher and SKU. They
 * share one base and differ only in the description text each returns.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    /// <summary>
    /// Each class adds only a parameterless constructor and its own description, so all data and
    /// serialization are inherited from the shared base.
    /// </summary>
    public class AVDMarketplaceVersion : AVDVMImageGenericObj
    {
        public AVDMarketplaceVersion()
        {
        }
        internal override string GetObjectTableDesc()
        {
            return "AVD Version";
        }
    }
    public class AVDOffer : AVDVMImageGenericObj
    {
        public AVDOffer()
        {
        }
        internal override string GetObjectTableDesc()
        {
            return "AVD Offer";
        }
    }
    public class AVDPublisher : AVDVMImageGenericObj
    {
        public AVDPublisher()
        {
        }
        internal override string GetObjectTableDesc()
        {
            return "AVD Publisher";
        }
    }
    public class AVDSKU : AVDVMImageGenericObj
    {
        public AVDSKU()
        {
        }
        internal override string GetObjectTableDesc()
        {
            return "AVD SKU";
        }
    }
}
