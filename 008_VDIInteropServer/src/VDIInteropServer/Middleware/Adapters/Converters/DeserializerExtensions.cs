/*
 * Reads child values from an XML node by XPath and returns false when the node is missing or
 * malformed, instead of throwing.
 */
using System.Xml;

namespace VDIInteropServer.Middleware.Adapters.Converters
{
    internal static class DeserializerExtensions
    {

        internal static bool LoadValue(this XmlNode xmlNode, string property, ref int value)
        {
            string stringValue = null;
            if (!LoadValue(xmlNode, property, ref stringValue))
            {
                return false;
            }
            // TryParse writes to value through the ref, so a non-numeric string sets the caller's
            // value to 0; a missing node leaves it unchanged.
            if (!int.TryParse(stringValue, out value))
            {
                return false;
            }
            return true;
        }


        internal static bool LoadValue(this XmlNode xmlNode, string property, ref string value)
        {
            XmlNode propertyNode = xmlNode.SelectSingleNode(property);
            // The node needs exactly one child. For example, <Name>abc</Name> has one text child,
            // but an empty element or one with several children returns false.
            if (propertyNode?.ChildNodes?.Count == 1)
            {
                value = propertyNode.FirstChild.Value;
                return true;
            }
            return false;
        }


        internal static bool LoadValue(this XmlNode xmlNode, string property, ref XmlNodeList values)
        {
            XmlNode propertyNode = xmlNode.SelectSingleNode(property);
            // Any positive number of children counts, and the live child list is returned rather
            // than a copy.
            if (propertyNode?.ChildNodes?.Count > 0)
            {
                values = propertyNode.ChildNodes;
                return true;
            }
            return false;
        }
    }
}
