/*
 * Holds the Windows components chosen for image optimization, as predefined names plus custom
 * entries, and exposes them as one merged list. Serialize loads or saves the two source lists
 * under the components node. The public list is built from them on its first read and then cached.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Class WindowsComponents
    /// </summary>
    public class WindowsComponents : RASBaseGenericObj
    {
        /// <summary>
        /// Gets the predefined list.
        /// </summary>
        /// <value>The predefined list.</value>
        internal List<String> PredefinedList { get; set; }
        /// <summary>
        /// Gets the custom list.
        /// </summary>
        /// <value>The custom list.</value>
        internal List<WindowsComponent> CustomList { get; set; }
        /// <summary>
        /// Cache behind WindowsComponentsList. The setter replaces it directly, and a non-empty
        /// value that is set is returned unchanged.
        /// </summary>
        List<WindowsComponent> m_WindowsComponentsList { get; set; }

        /// <summary>
        /// Gets the windows components list.
        /// </summary>
        /// <value>The windows components list.</value>
        public List<WindowsComponent> WindowsComponentsList { get => GetWindowsComponentsList(); internal set => m_WindowsComponentsList = value; }

        List<WindowsComponent> GetWindowsComponentsList()
        {
            // The list is built only while the cache is empty. After a non-empty build, later
            // changes to PredefinedList or CustomList are not seen; if both sources are empty, the
            // list stays empty and is rebuilt on every read. Example: predefined A, B and custom C
            // give A, B (typed Predefined) followed by C.
            if (m_WindowsComponentsList.Count == 0)
            {
                foreach (var item in PredefinedList)
                {
                    m_WindowsComponentsList.Add(new WindowsComponent(DetailsType.Predefined, item));
                }
                m_WindowsComponentsList.AddRange(CustomList);
            }
            return m_WindowsComponentsList;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsComponents"/> class.
        /// </summary>
        public WindowsComponents()
        {
            PredefinedList = new List<string>();
            CustomList = new List<WindowsComponent>();
            m_WindowsComponentsList = new List<WindowsComponent>();
        }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Windows Components Category";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode winComponentsNode = parentNode.SelectSingleNode(XMLNodeName.CNWinComponents);
            if (winComponentsNode != null)
            {
                // Predefined names are stored as one comma-separated value, and custom entries are
                // stored under the CustomOpts/Custom_0 path. Serialize does not touch the cached
                // merged list.
                PredefinedList = RASSerialize.CSVList(PredefinedList, bLoad, ref winComponentsNode, XMLNodeName.CNOpts, ',');
                RASSerialize.List(CustomList, bLoad, ref winComponentsNode, "CustomOpts/Custom_0");
            }
        }
    }
}
