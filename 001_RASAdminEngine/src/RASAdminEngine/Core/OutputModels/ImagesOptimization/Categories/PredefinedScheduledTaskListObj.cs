/*
 * Reads a tree of predefined scheduled-task entries from XML into nested lists. Each group node
 * gets its Name and Type from the base Predefined serializer. If the node has no RDSH child, each
 * of its children becomes either a PredefinedDetails leaf (when it has an RDSH child) or another
 * group read by the same recursion. The walk stops at the first child named CNEmpty, and
 * GetNextNode skips a Name child together with the sibling right after it.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using RASAdminEngine.Core.Exceptions;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Class PredefinedScheduledTaskListObj
    /// </summary>
    public class PredefinedScheduledTaskListObj : Predefined
    {

        /// <summary>
        /// Gets or sets the predefined list.
        /// </summary>
        /// <value>The predefined list.</value>
        public List<Predefined> PredefinedList { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedScheduledTaskListObj"/> class.
        /// </summary>
        public PredefinedScheduledTaskListObj()
        {
            PredefinedList = new List<Predefined>();
        }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - PredefinedScheduledTask";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // When given the XML root element, reading moves to its first child. Because
            // parentNode is passed by ref, the caller's reference moves to that child as well.
            if (String.Equals(parentNode.Name, XMLNodeName.CNRootXML, StringComparison.CurrentCultureIgnoreCase) == true)
            {
                IEnumerator rootIEnum = parentNode.GetEnumerator();
                rootIEnum.MoveNext();
                parentNode = (XmlNode)rootIEnum.Current;
            }

            base.Serialize(bLoad, ref parentNode);
            // A node that has an RDSH child is a leaf, so its children are not walked. For a
            // group, the children are always read in load mode, whatever bLoad is.
            if (parentNode.SelectSingleNode(XMLNodeName.CNRDSH) == null)
            {
                GetListOfAllNodesForWindowsScheduledTasks(PredefinedList, parentNode);
            }
        }

        /// <summary>
        /// Gets the list of all nodes for windows scheduled tasks.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <exception cref="RASOperationException"></exception>
        public static void GetListOfAllNodesForWindowsScheduledTasks(IList list, XmlNode parentNode)
        {
            IEnumerator tableIEnum = null;
            XmlNode childNode = null;

            // A null list or null node throws an operation exception before any child is read.
            if (list == null || parentNode == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            tableIEnum = parentNode.GetEnumerator();
            while (GetNextNode(parentNode, ref childNode, tableIEnum))
            {
                string nodeName = childNode.Name;
                // Reaching the empty marker ends the walk, and any later siblings are ignored.
                if (nodeName == XMLNodeName.CNEmpty)
                {
                    break;
                }
                else if (childNode.SelectSingleNode(XMLNodeName.CNRDSH) != null)
                {
                    PredefinedDetails predefinedDetails = new PredefinedDetails();
                    predefinedDetails.Serialize(true, ref childNode);
                    list.Add(predefinedDetails);
                }
                else
                {
                    // A nested group is added as a new list object and fills its own
                    // PredefinedList through the same recursion.
                    PredefinedScheduledTaskListObj predefinedScheduledTaskListObj = new PredefinedScheduledTaskListObj();
                    predefinedScheduledTaskListObj.Serialize(true, ref childNode);
                    list.Add(predefinedScheduledTaskListObj);
                }
            }
        }

        private static bool GetNextNode(XmlNode parentNode, ref XmlNode currentNode, IEnumerator ienum)
        {
            if (ienum.MoveNext() == false)
                return false;

            // Example: with children Name, Type, A, B, the first call moves to Name, steps twice
            // to reach A and returns A. The next call returns B, and the call after that returns
            // false.
            if (String.Equals(((XmlNode)ienum.Current).Name, XMLNodeName.CNName, StringComparison.CurrentCultureIgnoreCase) == true)
            {
                ienum.MoveNext();
                ienum.MoveNext();
            }

            currentNode = (XmlNode)ienum.Current;

            return true;
        }
    }
}
