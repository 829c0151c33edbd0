/*
 * Holds the customer experience program page: Enabled as bit 0x01000000 of PushFlg2 under
 * RootNode, and ParticipateInCEP, which is kept in parentNode under the element Telemetry.
 */
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions.Advanced
{
    public class CustomerExperienceProgram : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        public bool ParticipateInCEP { get; internal set; } = false;

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - Advanced - Customer Experience Program";
        }

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 0x01000000u, true);
            // The string Telemetry, not the property name, links this value to the stored data, so
            // the string must be kept as it is.
            this.ParticipateInCEP = RASSerialize.Property<bool>(this.ParticipateInCEP, bLoad, ref parentNode, "Telemetry", true);
        }

        /// <summary>
        /// Not supported; callers go through the overload that also takes RootNode.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
