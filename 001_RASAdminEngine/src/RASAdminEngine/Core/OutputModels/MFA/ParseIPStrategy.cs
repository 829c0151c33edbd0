/*
 * Provides two parse strategies that forward the string to IP.FromHex (second argument false) and
 * IP.ToHex (second argument true) and return the result.
 */
namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class ParseHexIPStrategy : IParseStrategy
    {
        public string Parse(string value)
        {
            return IP.FromHex(value, false);
        }
    }

    public class ParseIPHexStrategy : IParseStrategy
    {
        public string Parse(string value)
        {
            return IP.ToHex(value, true);
        }
    }
}
