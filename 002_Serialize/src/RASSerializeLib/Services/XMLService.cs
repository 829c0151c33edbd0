/*
 * Reads and writes typed scalar values as text of child elements found by XPath, tagging each
 * written element with a dt:dt type attribute in the datatypes namespace. GetXMLItem parses text
 * by target type and can remove the node it read; SetXMLItem writes text and tag, creating a
 * missing node only when the thread's CreateXmlNode data slot holds true, otherwise throwing.
 * GetNode follows the same slot rule, and CreateNode appends a fresh element or returns the
 * existing one.
 */
namespace RASSerializeLib.Services
{
    using RASSerializeLib.Interfaces;
    using System;
    using System.Globalization;
    using System.Threading;
    using System.Xml;

    public class XMLService : IXMLService
    {
        private const string XML_DATATYPE_SCHEMA_URN = "urn:schemas-microsoft-com:datatypes";
        /// <summary>
        /// Lookups use the prefixed name dt:dt; SetXMLItem creates the attribute with prefix dt and
        /// local name dt so its qualified name matches.
        /// </summary>
        internal const string XML_DATATYPE_ATTR_STRING = "dt:dt";
        private ISerializeExceptionFactory _exceptionFactory;

        public XMLService(ISerializeExceptionFactory exceptionFactory)
        {
            this._exceptionFactory = exceptionFactory;
        }

        #region IXMLService Implementation

        public object GetXMLItem(XmlNode parentNode, Type itemType, string XMLName, bool bDelNode)
        {
            XmlNode node = parentNode.SelectSingleNode(XMLName);
            if (node == null)
                throw this._exceptionFactory.GetSerializationException(XMLName);

            object val = null;
            // Nullable types switch on their underlying type, so int? parses like int; types
            // outside the listed cases fall to default and, unless an enum, leave val null.
            switch (Nullable.GetUnderlyingType(itemType)?.FullName ?? itemType.FullName)
            {
                case "System.String":
                    val = node.InnerText;
                    break;
                case "System.Int32":
                    val = int.Parse(node.InnerText, CultureInfo.CurrentCulture);
                    break;
                case "System.UInt32":
                    val = uint.Parse(node.InnerText, CultureInfo.CurrentCulture);
                    break;
                case "System.UInt64":
                    val = ulong.Parse(node.InnerText, CultureInfo.CurrentCulture);
                    break;
                case "System.Boolean":
                    // Only the exact text "1" loads as true; "0", "true" or any other text loads
                    // as false.
                    val = (node.InnerText == "1");
                    break;
                case "System.Byte[]":
                    val = Convert.FromBase64String(node.InnerText);
                    break;
                default:
                    if ((Nullable.GetUnderlyingType(itemType) ?? itemType).IsEnum)
                    {
                        // this is here because of xml files backwards compatibility
                        // Not all enums were defined as unsigned in the past but it was a bad decision 

                        try
                        {
                            // A missing tag is treated as unsigned for older files; ui4 parses as
                            // uint and i4 as int, while failed parses, other tags or any exception
                            // leave val null.
                            XmlNode attr = node.Attributes.GetNamedItem(XML_DATATYPE_ATTR_STRING);
                            if (attr == null || attr.InnerText == "ui4")
                            {
                                if (uint.TryParse(node.InnerText, out uint intVal))
                                {
                                    val = intVal;
                                }
                            }
                            else if (attr.InnerText == "i4")
                            {
                                if (int.TryParse(node.InnerText, out int intVal))
                                {
                                    val = intVal;
                                }
                            }
                        }
                        catch { }
                    }
                    break;
            }

            // With a path such as "Group/Item", the item is removed from Group and Group itself is
            // removed once it has no children left.
            if (bDelNode)
            {
                if (XMLName.Contains("/"))
                {
                    string[] splittedXMLName = XMLName.Split(new char[] { '/' });
                    XmlNode tempParentNode = parentNode.SelectSingleNode(splittedXMLName[0]);
                    tempParentNode.RemoveChild(node);
                    if (!tempParentNode.HasChildNodes)
                        parentNode.RemoveChild(tempParentNode);
                }
                else
                {
                    parentNode.RemoveChild(node);
                }
            }
            return val;
        }

        public void SetXMLItem(XmlNode parentNode, Type itemType, string XMLName, object item)
        {
            // A nullable type with a null item writes nothing, leaving any existing node
            // untouched.
            Type undrlyingType = Nullable.GetUnderlyingType(itemType);
            if (undrlyingType != null && item == null)
                return;

            XmlNode node = parentNode.SelectSingleNode(XMLName);
            if (node == null)
            {
                // Node creation is opt-in per thread: RASSerialize.SaveList sets this slot true
                // around item serialization so nested SetXMLItem calls build missing nodes.
                object xmlNodeObject = Thread.GetData(Thread.GetNamedDataSlot("CreateXmlNode"));
                if (xmlNodeObject != null && (bool)xmlNodeObject == true)
                {
                    node = CreateNode(XMLName, ref parentNode);
                }
                else
                {
                    throw this._exceptionFactory.GetSerializationException(XMLName);
                }
            }

            // An existing type attribute is reused, so repeated saves update one tag instead of
            // adding another.
            XmlAttribute dateTypeAttr = node.Attributes[XML_DATATYPE_ATTR_STRING];
            if (dateTypeAttr == null)
            {
                dateTypeAttr = node.OwnerDocument.CreateAttribute("dt", "dt", XML_DATATYPE_SCHEMA_URN);
                node.Attributes.SetNamedItem(dateTypeAttr);
            }

            switch (Nullable.GetUnderlyingType(itemType)?.FullName ?? itemType.FullName)
            {
                case "System.String":
                    dateTypeAttr.InnerText = "string";
                    node.InnerText = (string)item;
                    break;
                case "System.Int32":
                    dateTypeAttr.InnerText = "i4";
                    node.InnerText = Convert.ToInt32(item).ToString(CultureInfo.CurrentCulture);
                    break;
                case "System.UInt32":
                    dateTypeAttr.InnerText = "ui4";
                    node.InnerText = ((uint)item).ToString(CultureInfo.CurrentCulture);
                    break;
                case "System.UInt64":
                    // UInt64 and Boolean are also tagged ui4; booleans store "1" or "0", matching
                    // the read side's test for "1".
                    dateTypeAttr.InnerText = "ui4";
                    node.InnerText = Convert.ToUInt64(item).ToString(CultureInfo.CurrentCulture);
                    break;
                case "System.Boolean":
                    dateTypeAttr.InnerText = "ui4";
                    node.InnerText = ((bool)item == true ? "1" : "0");
                    break;
                case "System.Byte[]":
                    dateTypeAttr.InnerText = "bin.base64";
                    node.InnerText = Convert.ToBase64String((byte[])item);
                    break;
                default:
                    // Enums with a uint or int underlying type write ui4 or i4 so GetXMLItem can
                    // choose the matching parse; other enum widths get no text, and any exception
                    // here is swallowed.
                    if ((undrlyingType ?? itemType).IsEnum)
                    {
                        try
                        {
                            if (Type.GetTypeCode(undrlyingType ?? itemType) == TypeCode.UInt32)
                            {
                                dateTypeAttr.InnerText = "ui4";
                                node.InnerText = ((uint)item).ToString(CultureInfo.CurrentCulture);
                            }
                            else if (Type.GetTypeCode(undrlyingType ?? itemType) == TypeCode.Int32)
                            {
                                dateTypeAttr.InnerText = "i4";
                                node.InnerText = ((int)item).ToString(CultureInfo.CurrentCulture);
                            }
                        }
                        catch { }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns null for an empty name or null parent; otherwise the existing node, a newly
        /// created one when the thread slot is true, or a serialization exception.
        /// </summary>
        public XmlNode GetNode(string XMLName, ref XmlNode parentNode)
        {
            if (string.IsNullOrEmpty(XMLName) || parentNode == null)
                return null;

            XmlNode node = parentNode.SelectSingleNode(XMLName);
            if (node != null)
            {
                return node;
            }
            else if((Thread.GetData(Thread.GetNamedDataSlot("CreateXmlNode")) as bool?) == true)
            {
                return CreateNode(XMLName, ref parentNode);
            }
            else
                throw this._exceptionFactory.GetSerializationException(XMLName);
        }

        /// <summary>
        /// With removeIfExist false a match is returned as is; with true it is replaced by an empty
        /// element, dropping its children and attributes. CreateElement rejects names containing
        /// '/', so creation succeeds only for simple names.
        /// </summary>
        public XmlNode CreateNode(string XMLName, ref XmlNode parentNode, bool removeIfExist = false)
        {
            XmlNode node = parentNode.SelectSingleNode(XMLName);
            if (node != null)
            {
                if (!removeIfExist)
                    return node;

                parentNode.RemoveChild(node);
            }

            node = parentNode.OwnerDocument.CreateElement(XMLName, "");
            parentNode.AppendChild(node);
            return node;
        }
        #endregion
    }
}
