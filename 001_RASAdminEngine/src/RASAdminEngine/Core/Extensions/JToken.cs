/*
 * Parses a UnicodeBuffer's text into a JToken, returned through the out parameter; JToken.Parse
 * exceptions propagate.
 */
using Newtonsoft.Json.Linq;

namespace RASAdminEngine.Core.Extensions
{
    internal static class JTokenExtensions
    {
        internal static void Load(out JToken self, UnicodeBuffer buffer)
        {
            var str = buffer.AsString();
            var obj = JToken.Parse(str);
            self = obj;
        }
    }
}
