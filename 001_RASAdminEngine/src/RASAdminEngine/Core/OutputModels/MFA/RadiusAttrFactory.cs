/*
 * Maps a RadiusAttrType to a new instance of the matching RadiusAttr subclass. Any unlisted type
 * gives null, so callers must check the result.
 */
using System;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    public static class RadiusAttrFactory
    {
        public static RadiusAttr Create (RadiusAttrType type)
        {
            switch(type)
            {
                case RadiusAttrType.Number:
                    return new RadiusAttrNumber();
                case RadiusAttrType.String:
                    return new RadiusAttrString();
                case RadiusAttrType.IP:
                    return new RadiusAttrIP();
                case RadiusAttrType.Time:
                    return new RadiusAttrTime();
                default:
                    return null;
            }
        }
    }
}
