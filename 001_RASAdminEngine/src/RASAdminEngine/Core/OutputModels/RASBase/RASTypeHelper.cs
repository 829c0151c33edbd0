/*
 * Converts between RAS enum values and their uint codes, sending a few members to special codes
 * instead of their plain numeric value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace RASAdminEngine.Core.OutputModels.RASBase
{
    public static class RASTypeHelper
    {
        /// <summary>
        /// A raw 87 becomes HOST_DEPRECATED, and any other number is cast directly.
        /// </summary>
        public static RASServerType GetRASServerTypeFromUInt32(uint srvType) => srvType == 87 ? RASServerType.HOST_DEPRECATED : (RASServerType)srvType;

        public static uint GetUInt32FromRASServerType(RASServerType srvType) => GetRASTypeAsUInt32((uint)srvType);

        public static uint GetRASTypeAsUInt32(this uint rasType)
        {
            switch ((RASType)rasType)
            {
                case RASType.HOST_DEPRECATED:
                    // HOST_DEPRECATED becomes 87, and every other value passes through unchanged.
                    return (uint)87;
                default:
                    return rasType;
            }
        }

        public static uint GetRASObjectAsUInt32(this RASObject rasObject)
        {
            switch (rasObject)
            {
                case RASObject.Provider:
                    // Provider becomes 97, and every other RASObject is its plain cast.
                    return (uint)97;
                default:
                    return (uint)rasObject;
            }
        }
    }
}
