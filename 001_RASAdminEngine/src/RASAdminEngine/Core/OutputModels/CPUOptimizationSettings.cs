/*
 * Holds a site's CPU optimization thresholds and process exclude list as a default-settings
 * object, identified by RASDefaultObject.CPUOptimization. One Serialize method moves them to and
 * from XML for both load and save. SiteId reads and writes the base class's m_SiteId field. The
 * FormatTableView attributes set the table column order, with SiteId first at Order0; Replicate
 * and CPUExcludeList carry no such attribute.
 */
using System.Collections.Generic;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    public class CPUOptimizationSettings : RASBaseGenericDefaultObj
    {
        [FormatTableView((uint)ETableViewOrder.Order1, (uint)ETableViewGroups.Generic)]
        public bool EnableCPUOptimization { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order2, (uint)ETableViewGroups.Generic)]
        public uint StartUsage { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order3, (uint)ETableViewGroups.Generic)]
        public uint CriticalUsage { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order4, (uint)ETableViewGroups.Generic)]
        public uint IdleUsage { get; internal set; }

        public bool Replicate { get; internal set; }

        public List<string> CPUExcludeList { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order0, (uint)ETableViewGroups.Generic)]
        public uint SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }

        public CPUOptimizationSettings()
            : base()
        {
            // The list is created here so CPUExcludeList is non-null before any Serialize call
            // passes it to CSVList, even for an object that is never loaded.
            CPUExcludeList = new List<string>();

        }

        internal override uint GetDefaultType()
        {
            return (uint)RASDefaultObject.CPUOptimization;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS CPU Optimization settings";
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // Each call passes the current value with bLoad and assigns the result back, so the
            // same sequence serves both directions. XML keys differ from property names:
            // StartUsage, for example, is stored under XML_STR_TriggerValue, so renaming a
            // property leaves the stored key unchanged.
            EnableCPUOptimization = RASSerialize.Property<bool>(EnableCPUOptimization, bLoad, ref parentNode, Defines.XML_STR_EnableCPUOptimization);
            StartUsage = RASSerialize.Property<uint>(StartUsage, bLoad, ref parentNode, Defines.XML_STR_TriggerValue);
            CriticalUsage = RASSerialize.Property<uint>(CriticalUsage, bLoad, ref parentNode, Defines.XML_STR_CriticalValue);
            IdleUsage = RASSerialize.Property<uint>(IdleUsage, bLoad, ref parentNode, Defines.XML_STR_IdleValue);
            // CSVList receives '*' as its character argument, so the stored exclude list is tied
            // to that character as well as to its key.
            CPUExcludeList = RASSerialize.CSVList(CPUExcludeList, bLoad, ref parentNode, Defines.XML_STR_CPUExcludeList, '*');
            Replicate = RASSerialize.Property<bool>(Replicate, bLoad, ref parentNode, Defines.XML_STR_Replicate);
        }

    }


}
