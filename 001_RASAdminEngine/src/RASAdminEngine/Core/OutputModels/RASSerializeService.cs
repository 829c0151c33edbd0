using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Services;
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using RASSerializeLib.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Serializer service sharing the delete node flag with <see cref="RASSerialize"/>
    /// </summary>
    public class SerializerService : RASSerializeLib.RASSerialize
    {
        public SerializerService(ISerializeExceptionFactory exceptionFactory, IXMLService xmlService) : base(exceptionFactory, xmlService)
        {
        }

        protected override bool _bDelNode
        {
            get => RASSerialize.bDelNode;
            set => RASSerialize.bDelNode = value;
        }
    }

    /// <summary>
    /// Type converting to XML and Back
    /// </summary>
    public static class RASSerialize
    {
        internal static bool bDelNode = false;
        internal static ExceptionFactoryService _exceptionFactory = new ExceptionFactoryService();
        internal static IXMLService _xmlService = new XMLService(_exceptionFactory);
        internal static SerializerService _serializerService = new SerializerService(_exceptionFactory, _xmlService);

        /// <summary>
        /// Get Item from XML
        /// </summary>
        /// <param name="parentNode">XML Parent Node</param>
        /// <param name="itemType">Item Type</param>
        /// <param name="XMLName">XML name in the Parent node</param>
        /// <returns>Value of the item</returns>
        static object GetXMLItem(XmlNode parentNode, Type itemType, string XMLName)
        {
            return _xmlService.GetXMLItem(parentNode, itemType, XMLName, bDelNode);
        }

        /// <summary>
        /// SetXMLItem sets a specific value to the defined XML node.
        /// </summary>
        /// <param name="parentNode">XML Parent Node</param>
        /// <param name="itemType">Item type cast to .NET type</param>
        /// <param name="XMLName">XML name in the Parent node</param>
        /// <param name="item">Value of the item</param>
        internal static void SetXMLItem(XmlNode parentNode, Type itemType, string XMLName, object item)
        {
            _xmlService.SetXMLItem(parentNode, itemType, XMLName, item);
        }

        #region Parser

        /// <summary>
        /// IP Address Serialize
        /// </summary>
        /// <param name="ip">RASIP Object</param>
        /// <param name="bLoad">Load info from Database(TRUE) or Database store(FALSE)</param>
        /// <param name="parentNode">Parent XML node</param>
        /// <param name="XMLName">XML name in the Parent node</param>
        public static void Property_IP(IP ip, bool bLoad, ref XmlNode parentNode, string XMLName)
        {
            if ((ip == null) || (parentNode == null) || string.IsNullOrEmpty(XMLName))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

            if (bLoad)
            {
                string ipString = (string)GetXMLItem(parentNode, typeof(string), XMLName);

                //format ipv6 since powershell's take ipv6 as two separate parts and put back to sql. 
                //i.e FE80:FDD6:4B24:1EC9:49CC:7708:9B87 will be shown as FE80:FDD6:4B24:1EC9 and 49CC:7708:9B87
                ipString = ip.PrepareFromXML(ipString);

                ip.SetValue(ipString);
            }
            else
            {
                ip.Serialize(parentNode, XMLName);
            }
        }

        /// <summary>
        /// IP List As strings
        /// </summary>
        /// <param name="ips">IP List</param>
        /// <param name="bLoad">Load info from Database(TRUE) or Database store(FALSE)</param>
        /// <param name="parentNode">Parent XML node</param>
        /// <param name="XMLName">XML name in the Parent node</param>
        /// <returns>String delimited by ;</returns>
        public static string Property_IPList(string ips, bool bLoad, ref XmlNode parentNode, string XMLName)
        {
            if ((parentNode == null) || string.IsNullOrEmpty(XMLName))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

            if (bLoad)
            {
                string ipString = (string)GetXMLItem(parentNode, typeof(string), XMLName);

                if (!string.IsNullOrEmpty(ipString))
                {
                    string[] split = ipString.Split(new Char[] { ';' });
                    int i = 0;
                    StringBuilder stringBuilder = new StringBuilder();
                    foreach (string ip in split)
                    {
                        int startindex = 0;
                        int endindex = -1;
                        if (ip.StartsWith("[", StringComparison.CurrentCultureIgnoreCase))
                        {
                            //ipv6 with port number
                            startindex = 1;
                            endindex = ip.IndexOf("]:", StringComparison.CurrentCultureIgnoreCase) - 1;
                        }
                        else if (ip.Contains("::") || ip.Count(c => c == ':') > 1)
                        {
                            //ipv6 without port number                       
                        }
                        else
                        {
                            //ipv4
                            endindex = ip.IndexOf(':');
                        }
                        string finalIP = endindex == -1 ? ip : ip.Substring(startindex, endindex);

                        stringBuilder.Append(finalIP);
                        i++;
                        if (i < split.Length) stringBuilder.Append(',');
                    }
                    ipString = stringBuilder.ToString();
                }
                ips = ipString;
            }
            else
            {
                if (ips == null) throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
                string[] split = ips.Split(new char[] { ',' });

                SetXMLItem(parentNode, typeof(string), XMLName, string.Join(";", split));
            }

            return ips;
        }

        /// <summary>
        /// Generic replicated Property serializing from/to Database
        /// </summary>
        /// <typeparam name="T">Item Type</typeparam>
        /// <param name="pObj">Variable to store or load value</param>
        /// <param name="bLoad">Load info from Database(TRUE) or Database store(FALSE)</param>
        /// <param name="bReplicate">Replicate info from Zero site to other sites</param>
        /// <param name="zeroSiteNode">XML node in Zero site</param>
        /// <param name="currSiteNode">XML node in current running site</param>
        /// <param name="XMLName">XML name</param>
        /// <returns>Returned value</returns>
        public static T Property<T>(T pObj, bool bLoad, bool bReplicate, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, string XMLName)
        {
            return _serializerService.Property(pObj, bLoad, bReplicate, ref zeroSiteNode, ref currSiteNode, XMLName);
        }

        /// <summary>
        /// Get/Store single XML Node value
        /// </summary>
        /// <typeparam name="T">Type of the single item</typeparam>
        /// <param name="value">Value of the item</param>
        /// <param name="bLoad">Load Value from XML if TRUE, or from user provided if FALSE</param>
        /// <param name="parentNode">Parent XML node</param>
        /// <param name="XMLName">XML name</param>
        /// <param name="failOnError">Fail when error or not</param>
        /// <returns>Item value</returns>
        public static T Property<T>(T value, bool bLoad, ref XmlNode parentNode, string XMLName, bool failOnError = true)
        {
            return _serializerService.Property(value, bLoad, ref parentNode, XMLName, failOnError);
        }

        /// <summary>
        /// Single XML node named as the property passed in
        /// </summary>
        public static T Property<T>(T value, bool bLoad, ref XmlNode parentNode, [System.Runtime.CompilerServices.CallerArgumentExpression(nameof(value))] string XMLName = null)
        {
            return _serializerService.Property(value, bLoad, ref parentNode, XMLName, true);
        }

        /// <summary>
        /// Save single XML node only if value is not null
        /// </summary>
        /// <typeparam name="T">Type of the single item</typeparam>
        /// <param name="value">Value of the item</param>
        /// <param name="bLoad">Load Value from XML if TRUE, or from user provided if FALSE</param>
        /// <param name="parentNode">Parent XML node</param>
        /// <param name="XMLName">XML name</param>
        /// <param name="failOnError">Fail when error or not</param>
        /// <returns>Item Value</returns>
        public static T PropertyIfNotNull<T>(T value, bool bLoad, ref XmlNode parentNode, string XMLName, bool failOnError = true)
        {
            if (!bLoad && value == null)
            {
                return value;
            }

            return Property(value, bLoad, ref parentNode, XMLName, failOnError);
        }

        /// <summary>
        /// Gets the value of a flag item.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="bLoad">Load Value from XML if TRUE, or from user provided if FALSE</param>
        /// <param name="parentNode">Parent XML node</param>
        /// <param name="XMLName">XML name</param>
        /// <param name="flag"></param>
        /// <param name="failOnError"></param>
        /// <returns>Item Value</returns>
        public static bool PropertyFlag(bool value, bool bLoad, ref XmlNode parentNode, string XMLName, uint flag, bool failOnError = true)
        {
            return _serializerService.PropertyFlag(value, bLoad, ref parentNode, XMLName, flag, failOnError);
        }

        /// <summary>
        /// SaveList deals with nested lists. It recursively walks through a list looking for nested lists and saves 
        /// them and the items contained within them to the XML file.
        /// </summary>
        /// <param name="list">List to save</param>
        /// <param name="currNode">Current XML node</param>
        /// <param name="nodenames">Names of XML nodes for saving</param>
        /// <param name="curr">Current Node in node names</param>
        /// <param name="counter">Counter to record the index of the element</param>
        private static void SaveList(IList list, XmlNode currNode, string[] nodenames, int curr, int counter = 0)
        {
            _serializerService.SaveList(list, currNode, nodenames, counter);
        }
        #endregion

        #region Advanced Functions

        /// <summary>
        /// Wrapper for string.split to occur only if data is not null.  Primarily used for Seperate by semi-colon since
        /// lists are serialized with Seperator_First from SerializerStringConstants. No need for serializer to create list<string>
        /// when ServerList won't create semi-colon separated string objects. DE100281
        /// </summary>
        /// <param name="delimiter">Delimiter char to search for</param>
        /// <param name="data">String to split up. May be null</param>
        /// <returns>Split object or null</returns>
        public static string[] SeperateBy(char delimiter, string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }

            return data.Split(delimiter);
        }

        /// <summary>
        /// CSV list serializer
        /// </summary>
        /// <param name="list">List to serialize</param>
        /// <param name="bLoad" >Load info from Database(TRUE) or Database store(FALSE)</param>
        /// <param name="parentNode">Parent XML node</param>
        /// <param name="XMLName">XML name for the list</param>
        /// <param name="delimiter">CSV delimiter</param>
        /// <returns>Saved list</returns>
        internal static List<string> CSVList(List<string> list, bool bLoad, ref XmlNode parentNode, string XMLName, char delimiter = '*')
        {
            if (bLoad)
            {
                list.Clear();
                string data = null;
                XmlNode entryNode = parentNode.SelectSingleNode(XMLName);
                if (entryNode == null) list = new List<string>();
                else data = (string)GetXMLItem(entryNode.ParentNode, typeof(string), entryNode.Name);
                if (string.IsNullOrEmpty(data)) return list;

                if (data[data.Length - 1] == delimiter) data = data.Remove(data.Length - 1);
                string[] arr = SeperateBy(delimiter, data);
                if (arr != null)
                {
                    list = arr.ToList();
                }
            }
            else
            {
                XmlNode entryNode = CreateNode(XMLName, ref parentNode, true);
                if (list.Count > 0)
                {
                    foreach (string o in list)
                    {
                        entryNode.InnerText += o + delimiter;
                    }
                }

            }
            return list;
        }

        /// <summary>
        /// CSV list serializer for uint
        /// </summary>
        /// <param name="list">List to serialize</param>
        /// <param name="bLoad" >Load info from Database(TRUE) or Database store(FALSE)</param>
        /// <param name="parentNode">Parent XML node</param>
        /// <param name="XMLName">XML name for the list</param>
        /// <param name="delimiter">CSV delimiter</param>
        /// <returns>Saved list</returns>
        internal static List<uint> ParseUInt32CSVList(List<uint> list, bool bLoad, ref XmlNode parentNode, string XMLName, char delimiter = ',')
        {
            if (bLoad)
            {
                list.Clear();
                string data = null;
                XmlNode entryNode = parentNode.SelectSingleNode(XMLName);
                if (entryNode == null) list = new List<uint>();
                else data = (string)GetXMLItem(entryNode.ParentNode, typeof(string), entryNode.Name);
                if (string.IsNullOrEmpty(data)) return list;

                if (data[data.Length - 1] == delimiter) data = data.Remove(data.Length - 1);
                string[] arr = SeperateBy(delimiter, data);
                uint[] result = Array.ConvertAll(arr, s => Convert.ToUInt32(s));
                if (arr != null)
                {
                    list = result.ToList();
                }
            }
            else
            {
                XmlNode entryNode = CreateNode(XMLName, ref parentNode, true);
                if (list.Count > 0)
                {
                    foreach (uint o in list)
                    {
                        entryNode.InnerText += Convert.ToUInt32(o).ToString() + delimiter;
                    }
                }

            }
            return list;
        }

        /// <summary>
        /// Generic CSV list serializer for enum types
        /// </summary> 
        /// 
        /// <param name="list">List to serialize</param>
        /// <param name="bLoad" >Load info from Database(TRUE) or Database store(FALSE)</param>
        /// <param name="parentNode">Parent XML node</param>
        /// <param name="XMLName">XML name for the list</param>
        /// <param name="delimiter">CSV delimiter</param>
        /// <returns>Saved list</returns>
        internal static List<T> ParseEnumCSVList<T>(List<T> list, bool bLoad, ref XmlNode parentNode, string XMLName, char delimiter = ',')
        {
            if (bLoad)
            {
                list.Clear();
                string data = null;
                XmlNode entryNode = parentNode.SelectSingleNode(XMLName);
                if (entryNode == null) list = new List<T>();
                else data = (string)GetXMLItem(entryNode.ParentNode, typeof(string), entryNode.Name);
                if (string.IsNullOrEmpty(data)) return list;

                if (data[data.Length - 1] == delimiter) data = data.Remove(data.Length - 1);
                string[] arr = SeperateBy(delimiter, data);
                T[] result = Array.ConvertAll(arr, s => (T)Enum.Parse(typeof(T), s, true));
                if (arr != null)
                {
                    list = result.ToList();
                }
            }
            else
            {
                XmlNode entryNode = CreateNode(XMLName, ref parentNode, true);
                if (list.Count > 0)
                {
                    foreach (T o in list)
                    {
                        entryNode.InnerText += Convert.ToUInt32(o).ToString() + delimiter;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Generic CSV list serializer for reference types
        /// </summary> 
        /// 
        /// <param name="list">List to serialize</param>
        /// <param name="bLoad" >Load info from Database(TRUE) or Database store(FALSE)</param>
        /// <param name="parentNode">Parent XML node</param>
        /// <param name="XMLName">XML name for the list</param>
        /// <param name="delimiter">CSV delimiter</param>
        /// <returns>Saved list</returns>
        internal static List<T> ParseObjectCSVList<T>(List<T> list, bool bLoad, ref XmlNode parentNode, string XMLName, char delimiter = ',') where T : RASSerilazableObj
        {
            if (bLoad)
            {
                list.Clear();
                string data = null;
                XmlNode entryNode = parentNode.SelectSingleNode(XMLName);
                if (entryNode == null) list = new List<T>();
                else data = (string)GetXMLItem(entryNode.ParentNode, typeof(string), entryNode.Name);
                if (string.IsNullOrEmpty(data)) return list;

                if (data[data.Length - 1] == delimiter) data = data.Remove(data.Length - 1);
                string[] arr = SeperateBy(delimiter, data);
                if (arr != null)
                {
                    foreach (string rassObj in arr)
                    {
                        XmlNode itemNode = parentNode.OwnerDocument.CreateElement(XMLName);
                        CreateNode(XMLName, ref itemNode).InnerText = rassObj;
                        T serObj = (T)Activator.CreateInstance(typeof(T));
                        serObj.Serialize(bLoad, ref itemNode);
                        list.Add(serObj);
                    }
                }
            }
            else
            {
                XmlNode entryNode = CreateNode(XMLName, ref parentNode, true);
                if (list.Count > 0)
                {
                    foreach (T o in list)
                    {
                        entryNode.InnerText += o.ToString() + delimiter;
                    }
                }
            }
            return list;
        }
        #endregion

        #region List
        /// <summary>
        /// Serializing a list of object, Here we do not know the type so use need pass in an IList 
        /// </summary>
        /// <param name="list">List to serialize</param>
        /// <param name="bLoad">Load info from Database(TRUE) or Database store(FALSE)</param>
        /// <param name="bReplicate">Replicate info from the ZeroSite</param>
        /// <param name="zeroSiteNode">Node from the ZeroSite</param>
        /// <param name="currSiteNode">Node from the Current Site</param>
        /// <param name="XMLName">XML name for the list</param>
        /// <param name="initCounter">Initial Counter</param>
        public static void List(IList list, bool bLoad, bool bReplicate, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, string XMLName, int initCounter = 0)
        {
            _serializerService.List(list, bLoad, bReplicate, ref zeroSiteNode, ref currSiteNode, XMLName, initCounter);
        }

        /// <summary>
        /// Serializing a list of object, directly from XML file
        /// </summary>
        /// <param name="list">List to serialize</param>
        /// <param name="bLoad">Load info from Database(TRUE) or Database store(FALSE)</param>
        /// <param name="parentNode">Parent XML node</param>
        /// <param name="XMLName">XML name for the list</param>
        /// <param name="initCounter">Initial Counter</param>
        /// <param name="useHex"></param>
        public static void List(IList list, bool bLoad, ref XmlNode parentNode, string XMLName, int initCounter = 0,
            bool useHex = false, Func<IIdentifierExtractor, ISerializable> Factory = null, object listConstructorParameter = null)
        {
            _serializerService.List(list, bLoad, ref parentNode, XMLName, initCounter, useHex, Factory, listConstructorParameter);
        }

        /// <summary>
        /// Serializing a list of object if the list is not null, directly from XML file
        /// </summary>
        /// <param name="list">List to serialize</param>
        /// <param name="bLoad">Load info from Database(TRUE) or Database store(FALSE)</param>
        /// <param name="parentNode">Parent XML node</param>
        /// <param name="XMLName">XML name for the list</param>
        /// <param name="initCounter">Initial Counter</param>
        /// <param name="useHex"></param>
        /// <param name="Factory"></param>
        /// <param name="listConstructorParameter"></param>
        public static void ListIfNotNull(IList list, bool bLoad, ref XmlNode parentNode, string XMLName,
            int initCounter = 0, bool useHex = false, Func<IIdentifierExtractor, ISerializable> Factory = null, object listConstructorParameter = null)
        {
            if (!bLoad && list == null)
            {
                return;
            }

            List(list, bLoad, ref parentNode, XMLName, initCounter, useHex, Factory, listConstructorParameter);
        }

        /// <summary>
        /// Serializing a list of generic object
        /// </summary>
        /// <param name="list">List to serialize</param>
        /// <param name="bLoad">Load info from Database(TRUE) or Database store(FALSE)</param>
        /// <param name="parentNode">Parent XML node</param>
        /// <param name="XMLName">XML name for the list</param>
        public static void ListWithNodeNames(IList list, bool bLoad, ref XmlNode parentNode, string XMLName)
        {
            if ((list == null) || (parentNode == null) || string.IsNullOrEmpty(XMLName))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

            if (bLoad)
            {
                list.Clear();
                IEnumerator iter = parentNode.GetEnumerator();
                while (iter.MoveNext())
                {
                    XmlNode node1 = (XmlNode)iter.Current;
                    string name1 = node1.Name;
                    if (name1 == "Empty")
                    {
                        return;
                    }

                    Type t = list.GetType().GetGenericArguments()[0];
                    RasBaseGenNodeName rasObj = (RasBaseGenNodeName)Activator.CreateInstance(t);
                    rasObj.SetNodeName(name1);
                    rasObj.Serialize(bLoad, ref node1);
                    list.Add(rasObj);
                }

                if (bDelNode)
                {
                    list.Clear();
                }
            }
            else
            {
                List<XmlNode> removeNodes = new List<XmlNode>();
                foreach (XmlNode node in parentNode.ChildNodes) removeNodes.Add(node);
                foreach (XmlNode node in removeNodes) parentNode.RemoveChild(node);

                IEnumerator iter = list.GetEnumerator();
                while (iter.MoveNext())
                {
                    RasBaseGenNodeName rasObj = (RasBaseGenNodeName)iter.Current;
                    string name = rasObj.GetNodeName();
                    XmlNode entryNode = CreateNode(name, ref parentNode, false);
                    rasObj.Serialize(bLoad, ref entryNode);
                }
            }
        }

        /// <summary>
        /// Serializing a list of generic objects
        /// </summary>
        /// <param name="list">List to serialize</param>
        /// <param name="parentNode">Parent XML node</param>
        public static void GetListOfAllNodes(IList list, ref XmlNode parentNode)
        {
            if ((list == null) || (parentNode == null)) throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            list.Clear();
            IEnumerator iter = parentNode.GetEnumerator();
            while (iter.MoveNext())
            {
                XmlNode node1 = (XmlNode)iter.Current;
                string name1 = node1.Name;
                if (name1 == "Empty")
                {
                    return;
                }

                Type t = list.GetType().GetGenericArguments()[0];
                RASBaseGenericObj rasObj = (RASBaseGenericObj)Activator.CreateInstance(t);
                rasObj.Serialize(true, ref node1);
                list.Add(rasObj);
            }

            if (bDelNode)
            {
                list.Clear();
            }
        }

        internal static void DeleteChildNodeWhenTesting(bool bLoad, ref XmlNode node, ref XmlNode parentNode)
        {
            //Test code to delete this piece of node to complete the test coverage
            if (bLoad && bDelNode && node.ChildNodes.Count == 0) parentNode.RemoveChild(node);
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Return the next sibling node.
        /// </summary>
        /// <param name="XMLName">XMLName to search for</param>
        /// <param name="parentNode">XmlNode to search in</param>
        /// <returns>The node, if it exists.</returns>
        public static XmlNode GetNode(string XMLName, ref XmlNode parentNode)
        {
            return _xmlService.GetNode(XMLName, ref parentNode);
        }

        /// <summary>
        /// Creates a XML node for <see cref="string"/> XMLName
        /// </summary>
        /// <param name="XMLName"> it's name</param>
        /// <param name="parentNode">Owner parent XML Node</param>
        /// <param name="removeIfExist">Remove the node if node already exists</param>
        /// <returns></returns>
        internal static XmlNode CreateNode(string XMLName, ref XmlNode parentNode, bool removeIfExist = false)
        {
            return _xmlService.CreateNode(XMLName, ref parentNode, removeIfExist);
        }
        #endregion
    }
}
