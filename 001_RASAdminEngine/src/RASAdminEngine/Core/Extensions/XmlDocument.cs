/*
 * Loads an XmlDocument from a UnicodeBuffer's stream, disposing the stream after Load returns or
 * throws.
 */
using System.Xml;

namespace RASAdminEngine.Core.Extensions
{
    internal static class XmlDocumentExtensions
    {
        internal static void Load(this XmlDocument self, UnicodeBuffer buffer)
        {
            using (var r = buffer.CreateStream())
            {
                self.Load(r);
            }
        }
    }
}
