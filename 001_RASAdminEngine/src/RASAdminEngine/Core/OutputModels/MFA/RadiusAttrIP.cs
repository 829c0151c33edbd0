/*
 * Handles a RADIUS attribute holding an IP address. Validate keeps the IPAddress returned by
 * IP.IsValid in the ip field and reports IPFormatInvalid when that is null. Parse then stores
 * IP.ToHex of that address as Value.
 */
using System.Net;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class RadiusAttrIP : RadiusAttr
    {
        IPAddress ip;
        public override ErrorType Parse(string value)
        {
            return base.Parse(value);
        }

        public override ErrorType Validate(string value)
        {
            // The ip field is overwritten on every call, even when validation fails, so Parse must
            // only follow a successful Validate.
            if((ip = IP.IsValid(value)) == null)
            {
               return ErrorType.IPFormatInvalid;
            }
            return ErrorType.OK;
        }

        protected override void Parse()
        {
            Value = IP.ToHex(ip, true);
        }

        /// <summary>
        /// Goes from the stored form to the readable one through ParseHexIPStrategy. SetHRValue
        /// goes the other way.
        /// </summary>
        public override string GetHRValue(string value)
        {
            IParseStrategy parseStategy = new ParseHexIPStrategy();

            return parseStategy.Parse(value);
        }

        public override string SetHRValue(string value)
        {
            IParseStrategy parseStategy = new ParseIPHexStrategy();

            return parseStategy.Parse(value);
        }
    }
}
