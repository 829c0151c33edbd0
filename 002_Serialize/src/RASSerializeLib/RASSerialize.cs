namespace RASSerializeLib
{
    using BuildConfig;
    using Newtonsoft.Json.Linq;
    using RASSerializeLib.Interfaces;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading;
    using System.Xml;

    public abstract class RASSerialize
    {
        /// <summary>
        /// Exception factory used to generate application exceptions.
        /// </summary>
        private ISerializeExceptionFactory _exceptionFactory;
        /// <summary>
        /// XML service used to perform XML operations.
        /// </summary>
        private IXMLService _xmlService;

        /// <summary>
        /// Indicates if nodes are removed after being loaded.
        /// </summary>
        protected abstract bool _bDelNode { get; set; }

        #region Constructor
        /// <summary>
        /// Instantiates serializer.
        /// </summary>
        /// <param name="exceptionFactory">ISerializeExceptionFactory to be assigned to _exceptionFactory.</param>
        /// <param name="xmlService">XMLService to be assigned to _xmlService.</param>
        public RASSerialize(ISerializeExceptionFactory exceptionFactory, IXMLService xmlService)
        {
            this._exceptionFactory = exceptionFactory;
            this._xmlService = xmlService;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Help the property does not care about bReplicate using which node.
        /// </summary>
        /// <typeparam name="T">T. depends on obj's template.</typeparam>
        /// <param name="pObj">T. Object of use.</param>
        /// <param name="bLoad">bool. used to indicate whether to load or save.</param>
        /// <param name="bReplicate">bool. used to indicate whether to use zeroSiteNode or currSiteNode.</param>
        /// <param name="zeroSiteNode">XmlNode. pass by ref. Main XmlNode.</param>
        /// <param name="currSiteNode">XmlNode. pass by ref. Replicate XmlNode.</param>
        /// <param name="XMLName">string. Name of the xmlNode to use.</param>
        public T Property<T>(T pObj, bool bLoad, bool bReplicate, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, string XMLName)
        {
            if (bReplicate)
                return Property(pObj, bLoad, ref zeroSiteNode, XMLName);
            else
                return Property(pObj, bLoad, ref currSiteNode, XMLName);
        }

        /// <summary>
        /// Basic function used to get values.
        /// </summary>
        /// <typeparam name="T">Type of property.</typeparam>
        /// <param name="value">The value parameter of the property.</param>
        /// <param name="bLoad">Indicates if either get or set operation.</param>
        /// <param name="parentNode">The XML node containing the property.</param>
        /// <param name="XMLName">The name of the property in the XML node.</param>
        /// <param name="failOnError">Indicates if the method should throw an exception on error.</param>
        public T Property<T>(T value, bool bLoad, ref XmlNode parentNode, string XMLName, bool failOnError = true)
        {
            if (parentNode == null || string.IsNullOrEmpty(XMLName))
                throw _exceptionFactory.GetInternalParameterFailureException();

            try
            {
                if (bLoad)
                {
                    return (T)_xmlService.GetXMLItem(parentNode, typeof(T), XMLName, _bDelNode);
                }
                _xmlService.SetXMLItem(parentNode, typeof(T), XMLName, value);
                return value;
            }
            catch (Exception)
            {
                if (failOnError)
                    throw;
                else
                    return value;
            }
        }

        /// <summary>
        /// Help to deal with flag property.
        /// </summary>
        /// <param name="value">Value of the property.</param>
        /// <param name="bLoad">Indicates if either get or set operation.</param>
        /// <param name="parentNode">The XML node containing the property value.</param>
        /// <param name="XMLName">The name of the property in the XML node.</param>
        /// <param name="flag">The flag itself.</param>
        /// <param name="failOnError">Indicates if the method should throw an exception on error.</param>
        public bool PropertyFlag(bool value, bool bLoad, ref XmlNode parentNode, string XMLName, uint flag, bool failOnError = true)
        {
            if (parentNode == null || string.IsNullOrEmpty(XMLName))
                throw _exceptionFactory.GetInternalParameterFailureException();

            try
            {
                bool tmp = _bDelNode;
                _bDelNode = false;
                uint proper = (uint)_xmlService.GetXMLItem(parentNode, typeof(uint), XMLName, _bDelNode);
                _bDelNode = tmp;
                if (bLoad)
                {
                    return (proper & flag) == flag;
                }
                if (value)
                {
                    proper |= flag;
                }
                else
                {
                    proper &= ~flag;
                }
                _xmlService.SetXMLItem(parentNode, typeof(uint), XMLName, proper);
                return value;
            }
            catch (Exception)
            {
                if (failOnError)
                    throw;
                else
                    return value;
            }
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Serperate a string by spliting it.
        /// </summary>
        /// <param name="delimiter"> the usual char as spliter.</param>
        /// <param name="data"> Target string</param>
        /// <returns> string[] sperated string (or null if {data} is null or empty)</returns>
        public string[] SeperateBy(char delimiter, string data)
        {
            return (string.IsNullOrEmpty(data)) ? null : data.Split(new char[] { delimiter });
        }
        #endregion

        #region Internal Functions
        /// <summary>
        /// Low level function helps the serialize to work correctly during serializing.
        /// </summary>
        /// <param name="bLoad">used to indicate whether to load or save.</param>
        /// <param name="node">pass by ref. current xmlNode </param>
        /// <param name="parentNode">pass by ref. parent xmlNode</param>
        internal void DeleteChildNodeWhenTesting(bool bLoad, ref XmlNode node, ref XmlNode parentNode)
        {
            if (bLoad && _bDelNode && node.ChildNodes.Count == 0)
                parentNode.RemoveChild(node);
        }
        #endregion

        #region Array Functions
        /// <summary>
        /// Help the list ignore the bReplicate difference.
        /// </summary>
        /// <param name="list">IList. Target list.</param>
        /// <param name="bLoad">bool. used to indicate whether to load or save.</param>
        /// <param name="bReplicate">bool. used to indicate whether to use zeroSiteNode or currSiteNode.</param>
        /// <param name="zeroSiteNode">XmlNode. pass by ref. Main XmlNode.</param>
        /// <param name="currSiteNode">XmlNode. pass by ref. Replicate XmlNode.</param>
        /// <param name="XMLName">string. Name of the target xmlNode to use.</param>
        /// <param name="initCounter">int. number of starting int for searching</param>
        public void List(IList list, bool bLoad, bool bReplicate, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, string XMLName, int initCounter = 0)
        {
            if (bReplicate)
                List(list, bLoad, ref zeroSiteNode, XMLName, initCounter);
            else
                List(list, bLoad, ref currSiteNode, XMLName, initCounter);
        }

        /// <summary>
        /// Basic function used to serialize a list.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="bLoad">Indicates if either get or set operation.</param>
        /// <param name="parentNode">Pass by ref. The XML node containing the list.</param>
        /// <param name="XMLName">The name of the list in the XML node.</param>
        /// <param name="initCounter">Starting int for searching.</param>
        /// <param name="useHex">Indicates if the list uses hexadecimal numbering scheme.</param>
        /// <param name="Factory">Indicates which Factory to use to deserialize the list items (optional).</param>
        /// <param name="listConstructorParameter">Optional argument to use when creating ISerializable list items.</param>
        public void List(IList list, bool bLoad, ref XmlNode parentNode, string XMLName, int initCounter = 0, bool useHex = false,
            Func<XMLIdentifierExtractor, ISerializable> Factory = null, object listConstructorParameter = null)
        {
            if (list == null || parentNode == null || string.IsNullOrEmpty(XMLName))
                throw _exceptionFactory.GetInternalParameterFailureException();

            if (bLoad)
            {
                list.Clear();

                int fIndex = XMLName.IndexOf("0", System.StringComparison.CurrentCultureIgnoreCase);
                int lIndex = XMLName.LastIndexOf("0", System.StringComparison.CurrentCultureIgnoreCase);

                string XMLNameStart = XMLName.Substring(0, fIndex);
                string XMLnameEnd = XMLName.Substring(lIndex + 1, XMLName.Length - (lIndex + 1));
                string format = XMLName.Substring(fIndex, lIndex - fIndex + 1);
                if (useHex)
                {
                    format = "x" + format.Length;
                }

                int i = initCounter;
                while (true)
                {
                    string name = XMLNameStart + i.ToString(format, CultureInfo.CurrentCulture) + XMLnameEnd;
                    XmlNode node = parentNode.SelectSingleNode(name);
                    if (node == null)
                        return;

                    Type type = list.GetType().GetGenericArguments()[0];
                    if (typeof(ISerializable).IsAssignableFrom(type))
                    {
                        ISerializable isItemSerializable;
                        if (Factory == null)
                        {
                            if (listConstructorParameter != null)
                                isItemSerializable = (ISerializable)Activator.CreateInstance(type, listConstructorParameter);
                            else
                                isItemSerializable = (ISerializable)Activator.CreateInstance(type);
                        }
                        else
                        {
                            isItemSerializable = Factory(new XMLIdentifierExtractor(node, _exceptionFactory));
                        }

                        isItemSerializable.Serialize(bLoad, ref node);
                        list.Add(isItemSerializable);
                        if (_bDelNode)
                        {
                            node.ParentNode.RemoveChild(node);
                        }
                    }
                    else
                    {
                        list.Add(_xmlService.GetXMLItem(node.ParentNode, type, node.Name, _bDelNode));
                    }

                    ++i;
                }
            }

            string[] nodenames = XMLName.Split(new char[] { '/' });
            if (nodenames.Length > 1)
            {
                XmlNode tmpnode = parentNode.SelectSingleNode(nodenames[0]);
                if (tmpnode != null)
                    parentNode.RemoveChild(tmpnode);

                if (list.Count > 0)
                {
                    tmpnode = parentNode.OwnerDocument.CreateNode(XmlNodeType.Element, nodenames[0], "");
                    parentNode.AppendChild(tmpnode);
                    SaveList(list, tmpnode, nodenames, 1, initCounter, useHex);
                }
            }
            else
            {
                int fIndex = nodenames[0].IndexOf("0", System.StringComparison.CurrentCultureIgnoreCase);
                String XMLNameStart = nodenames[0].Substring(0, fIndex);
                List<XmlNode> nodesToRemove = new List<XmlNode>();
                foreach (XmlNode child in parentNode.ChildNodes)
                {
                    if (child.Name.StartsWith(XMLNameStart, System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        int i;
                        if (int.TryParse(child.Name.Substring(fIndex, child.Name.Length - fIndex), useHex ? NumberStyles.HexNumber : NumberStyles.Integer, CultureInfo.CurrentCulture, out i))
                        {
                            nodesToRemove.Add(child);
                        }
                    }
                }
                foreach (XmlNode node in nodesToRemove)
                    parentNode.RemoveChild(node);

                if (list.Count > 0)
                    SaveList(list, parentNode, nodenames, 0, initCounter, useHex);
            }
        }

        /// <summary>
        /// Function used to save the list.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="currNode">Current XML Node.</param>
        /// <param name="nodenames">Array of all nodenames in the list.</param>
        /// <param name="curr">Current node.</param>
        /// <param name="counter">Current iteration.</param>
        /// <param name="useHex">Indicates if the list uses hexadecimal numbering scheme.</param>
        public void SaveList(IList list, XmlNode currNode, string[] nodenames, int curr, int counter = 0, bool useHex = false)
        {
            string currName = nodenames[curr++];

            int fIndex = currName.IndexOf("0", System.StringComparison.CurrentCultureIgnoreCase);
            if (fIndex != -1)
            {
                int lIndex = currName.LastIndexOf("0", System.StringComparison.CurrentCultureIgnoreCase);
                String XMLNameStart = currName.Substring(0, fIndex);
                String XMLnameEnd = currName.Substring(lIndex + 1, currName.Length - (lIndex + 1));
                String format = currName.Substring(fIndex, lIndex - fIndex + 1);
                if (useHex)
                    format = "x" + format.Length;

                for (int i = 0; i < list.Count; i++)
                {
                    currName = XMLNameStart + (i + counter).ToString(format, CultureInfo.CurrentCulture) + XMLnameEnd;
                    XmlNode node = _xmlService.CreateNode(currName, ref currNode);

                    if (curr == nodenames.Length)
                    {
                        Type itemType = list.GetType().GetGenericArguments()[0];
                        if (typeof(ISerializable).IsAssignableFrom(itemType))
                        {
                            bool temp = (bool?)Thread.GetData(Thread.GetNamedDataSlot("CreateXmlNode")) == true;
                            if (!temp)
                                Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), true);
                            ((ISerializable)list[i]).Serialize(false, ref node);
                            if (!temp)
                                Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), false);
                        }
                        else
                        {
                            _xmlService.SetXMLItem(currNode, itemType, currName, list[i]);
                        }
                    }
                    else
                    {
                        SaveList(list, node, nodenames, curr, i, useHex);
                    }
                }
            }
            else
            {
                XmlNode node = _xmlService.CreateNode(currName, ref currNode);

                if (curr == nodenames.Length)
                {
                    Type itemType = list.GetType().GetGenericArguments()[0];
                    if (typeof(ISerializable).IsAssignableFrom(itemType))
                    {
                        bool temp = (bool?)Thread.GetData(Thread.GetNamedDataSlot("CreateXmlNode")) == true;
                        if (!temp)
                            Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), true);
                        ((ISerializable)list[counter]).Serialize(false, ref node);
                        if (!temp)
                            Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), false);
                    }
                    else
                    {
                        _xmlService.SetXMLItem(currNode, itemType, currName, list[counter]);
                    }
                }
                else
                {
                    SaveList(list, node, nodenames, curr, counter, useHex);
                }
            }
        }
        #endregion
    }
}
