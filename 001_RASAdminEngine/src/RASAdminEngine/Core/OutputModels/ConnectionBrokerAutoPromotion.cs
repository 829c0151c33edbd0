/*
 * Holds the default auto-promotion settings, identified by RASDefaultObject.AutoPromotion: whether
 * promotion is allowed, after how many minutes, whether failback is enabled, and whether to
 * replicate. Serialize maps the public values and two internal values to XML in one pass used for
 * both load and save.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    [LegacyName("BrokerAutoPromotion", APIVersion.v4)]
    public class ConnectionBrokerAutoPromotion : RASBaseGenericDefaultObj
    {
        [FormatTableView((uint)ETableViewOrder.Order0, (uint)ETableViewGroups.Generic)]
        public bool Enabled { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order1, (uint)ETableViewGroups.PrimaryData)]
        public uint AutoPromoteAfterMins { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order2, (uint)ETableViewGroups.Generic)]
        public bool FailbackEnabled { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order3, (uint)ETableViewGroups.Generic)]
        public bool Replicate { get; internal set; }

        #region ExtraProperties

        /// <summary>
        /// These internal values are stored and reloaded with the public settings but are not
        /// visible outside the assembly; despite their m_ names they are properties, not fields.
        /// </summary>
        internal uint m_FailoverTime { get; set; }
        internal uint m_OriginalPrimaryBroker { get; set; }

        #endregion

        internal override uint GetDefaultType()
        {
            return (uint)RASDefaultObject.AutoPromotion;
        }

        internal override string GetObjectTableDesc()
        {
            return "Connection Broker Auto Promotion";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Property names differ from their XML keys: Enabled, for example, is stored under
            // XML_STR_AllowAutoPromo, so renaming a property does not change the stored key.
            Enabled = RASSerialize.Property<bool>(Enabled, bLoad, ref parentNode, Defines.XML_STR_AllowAutoPromo);
            AutoPromoteAfterMins = RASSerialize.Property<uint>(AutoPromoteAfterMins, bLoad, ref parentNode, Defines.XML_STR_AutoPromoTimer);
            FailbackEnabled = RASSerialize.Property<bool>(FailbackEnabled, bLoad, ref parentNode, Defines.XML_STR_EnableFailback);
            // This key is a literal string rather than a Defines constant, so a change in Defines
            // does not affect it.
            m_FailoverTime = RASSerialize.Property<uint>(m_FailoverTime, bLoad, ref parentNode, "FailoverTime");
            m_OriginalPrimaryBroker = RASSerialize.Property<uint>(m_OriginalPrimaryBroker, bLoad, ref parentNode, Defines.XML_STR_OriginalMaster);
            Replicate = RASSerialize.Property<bool>(Replicate, bLoad, ref parentNode, Defines.XML_STR_Replicate);
        }
    }
}
