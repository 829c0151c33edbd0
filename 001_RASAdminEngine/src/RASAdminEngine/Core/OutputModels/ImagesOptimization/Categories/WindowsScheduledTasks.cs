using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RASAdminEngine.Core.Process;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    /// <summary>
    /// Holds Windows Scheduled Tasks list that got <see cref="Operation.ImagesOptimizationCategoryGet"/> results based 
    /// on user defined optimization settings
    /// </summary>
    public class WindowsScheduledTasks : RASBaseGenericObj
    {
        /// <summary>
        /// Windows Scheduled Tasks of Image Optimization category, collection of <see cref="ImageOptimizationWindowsScheduledTask"/>
        /// </summary>
        public List<ImageOptimizationWindowsScheduledTask> WindowsScheduledTasksList { get; internal set; }

        /// <summary>
        /// Default ctor. Handles the initialization
        /// </summary>
        public WindowsScheduledTasks()
            : base()
        {
            this.WindowsScheduledTasksList = new List<ImageOptimizationWindowsScheduledTask>();
        }

        /// <summary>
        /// Returns the cmdlet table description
        /// </summary>
        /// <returns>the cmdlet table description</returns>
        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Windows Schedule Tasks";
        }

        /// <summary>
        /// Serializes an object to / from an XML node
        /// </summary>
        /// <param name="bLoad">Load / Save</param>
        /// <param name="parentNode">the XML node to load from / save to</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Without a WinSchedTasks child, nothing is loaded or saved and the list keeps its
            // current contents.
            XmlNode o_parentNode = parentNode.SelectSingleNode("WinSchedTasks");

            if (o_parentNode != null)
            {
                RASSerialize.List(WindowsScheduledTasksList, bLoad, ref o_parentNode, "item_0", 0, false, null, null);

                // An empty list writes no items, so on save an Empty marker set to true represents
                // it.
                if (!bLoad && WindowsScheduledTasksList.Count == 0)
                {
                    // In order to represent an empty list, set the 'CreateXmlNode' data slot on the thread while the
                    // empty marker is written. As soon as we finish we clear the thread data (set it to false)
                    System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("CreateXmlNode"), true);
                    // The named data slot is per thread, so the flag affects only serialization
                    // running on this thread.
                    RASSerialize.Property<bool>(true, bLoad, ref o_parentNode, "Empty", true);
                    System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("CreateXmlNode"), false);
                }
            }
        }
    }
}
