/*
 * Groups the RADIUS automation conditions: an enabled switch, the condition list, a NextId value
 * and a default condition. All of them are read from or written to an "AutoConditions" element
 * under the node it is given.
 */
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;


namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class MFARadiusAutoConditions : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; }
        public MFARadiusAutoCondition Default { get; internal set; }
        public List<MFARadiusAutoCondition> AutoConditionsList { get; internal set; }
        internal uint NextId { get; set; }

        public MFARadiusAutoConditions() { Default = new MFARadiusAutoCondition(); AutoConditionsList = new List<MFARadiusAutoCondition>(); }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode radiusNode = parentNode.SelectSingleNode("AutoConditions");
            // Without an AutoConditions element nothing changes, including Default.
            if (radiusNode == null)
                return;

            Enabled = RASSerialize.Property(Enabled, bLoad, ref radiusNode, "Enabled");
            RASSerialize.List(AutoConditionsList, bLoad, ref radiusNode, "item_0", 0);
            NextId = RASSerialize.Property(NextId, bLoad, ref radiusNode, "NextID");

            XmlNode defaultNode = radiusNode.SelectSingleNode("Default");
            // Default is serialized on its own "Default" element, and only when that element
            // exists; otherwise it keeps the object made in the constructor.
            if (defaultNode != null)
                Default.Serialize(bLoad, ref defaultNode);
        }

        internal override string GetObjectTableDesc()
        {
            return "";
        }
    }
}
