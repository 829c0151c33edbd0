/*
 * Keeps the image-optimization registry entries along with a running id counter. AddRegistry
 * rejects null or duplicate entries and gives each accepted entry the next id. Serialize stores
 * the counter and the list under the Registry node, and when saving an empty list it writes an
 * explicit empty marker.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using RASAdminEngine.Core.Exceptions;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Xml;

    /// <summary>
    /// Class Registries
    /// </summary>
    public class Registries : RASBaseGenericObj
    {

        /// <summary>
        /// Gets the registry list.
        /// </summary>
        /// <value>The registry list.</value>
        public List<Registry> RegistryList { get; internal set; }
        /// <summary>
        /// Holds the last id handed out. It is stored as the next-id value, so after a load, new
        /// entries continue numbering from the stored counter.
        /// </summary>
        internal UInt32 m_LastId { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="Registries"/> class.
        /// </summary>
        public Registries()
        {
            RegistryList = new List<Registry>();
        }

        /// <summary>
        /// Adds the registry.
        /// </summary>
        /// <param name="reg">The reg.</param>
        /// <exception cref="RASOperationException"></exception>
        internal void AddRegistry(Registry reg)
        {
            // A null entry gets the same already-in-list exception as a duplicate.
            if (reg != null && !IsRegItemAlreadyPresent(reg))
            {
                // The counter is incremented before it is assigned: with m_LastId at 3, the entry
                // gets id 4 and the counter becomes 4.
                reg.Id = ++m_LastId;
                RegistryList.Add(reg);
            }
            else
            {
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_REGISTRY_IS_ALREADY_IN_LIST);
            }
        }

        private Boolean IsRegItemAlreadyPresent(Registry newRegistryItem)
        {
            foreach (var regItem in RegistryList)
            {
                // An entry counts as a duplicate when hive, path, value name and action all match,
                // with path and name compared case-insensitively. An item whose Id equals the new
                // entry's Id is skipped, so an entry never counts as a duplicate of itself.
                if (regItem.Id != newRegistryItem.Id &&
                    regItem.HiveType == newRegistryItem.HiveType &&
                    String.Compare(regItem.Path, newRegistryItem.Path, StringComparison.CurrentCultureIgnoreCase) == 0 &&
                    String.Compare(regItem.RegistryName, newRegistryItem.RegistryName, StringComparison.CurrentCultureIgnoreCase) == 0 &&
                    regItem.Action == newRegistryItem.Action)
                {
                    return true;
                }
            }
            return false;
        }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Registry List";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode regListNode = parentNode.SelectSingleNode("Registry");
            if (regListNode != null)
            {
                m_LastId = RASSerialize.Property(m_LastId, bLoad, ref regListNode, XMLNodeName.CNNextID, true);
                RASSerialize.List(RegistryList, bLoad, ref regListNode, "item_0");

                // When an empty list is saved, an Empty=true property is written. The current
                // thread's CreateXmlNode data slot is set to true only around that one write and
                // reset to false afterward.
                if (!bLoad && RegistryList.Count == 0)
                {
                    Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), true);
                    RASSerialize.Property(true, bLoad, ref regListNode, XMLNodeName.CNEmpty, true);
                    Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), false);
                }
            }
        }
    }
}
