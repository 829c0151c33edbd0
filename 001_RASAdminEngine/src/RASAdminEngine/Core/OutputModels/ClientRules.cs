/*
 * Represents one ordered client rule: its name, enabled state and order, a version and hash, an
 * assignment, and a ClientPolicy whose settings live inside an XML string held in Data. Serialize
 * handles the plain fields first, then parses Data. It lets ClientPolicy read or write its
 * sections under the rule node of that document and stores the resulting document text back in
 * Data. UpdateFromObject copies selected fields from another rule and leaves ClientPolicy and
 * PolicyDataHash as they are.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Assignment;
using System;


namespace RASAdminEngine.Core.OutputModels
{
    public class ClientRules : RASListObjWithOrder
    {
        public ClientRules() : base()
        {
            ClientPolicy = new ClientPolicy();
            Assignment = new ClientPolicyAssignment();
        }

        [FormatTableView((uint)ETableViewOrder.Order2, (uint)ETableViewGroups.PrimaryData)]
        public string Name
        {
            get { return m_Name; }
            internal set { m_Name = value; }
        }
        [FormatTableView((uint)ETableViewOrder.Order3, (uint)ETableViewGroups.PrimaryData)]
        public bool Enabled { get; internal set; }
        public string Description { get; internal set; }

        /// <summary>
        /// Order has no field of its own; it reads and writes the base field m_Priority.
        /// </summary>
        public uint Order
        {
            get { return m_Priority; }
            internal set { m_Priority = value; }
        }

        public ClientPolicy ClientPolicy { get; internal set; }
        public uint Version { get; internal set; }
        public ClientPolicyAssignment Assignment { get; internal set; }

        internal uint PushFlg1 { get; set; }
        internal uint PushFlg2 { get; set; }

        internal string Data { get; set; }

        internal string PolicyDataHash { get; set; }

        internal override uint GetDBTableID()
        {
            return (uint)RASObject.ClientRules;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy";
        }

        /// <summary>
        /// Nothing is overridden for client rules; every property is left as it is.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
             
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, Defines.XML_STR_Name);
            Description = RASSerialize.Property<string>(Description, bLoad, ref parentNode, Defines.XML_STR_Desc);
            Enabled = RASSerialize.Property<bool>(Enabled, bLoad, ref parentNode, Defines.XML_STR_Enable);
            Order = RASSerialize.Property<uint>(Order, bLoad, ref parentNode, Defines.XML_STR_Order);

            // This runs after Name has been read, so on load the object name follows the loaded
            // value.
            SetObjectName(Name);

            Version = RASSerialize.Property<uint>(Version, bLoad, ref parentNode, Defines.XML_STR_SettingsID);
            PolicyDataHash = RASSerialize.Property<string>(PolicyDataHash, bLoad, ref parentNode, Defines.XML_STR_PolicyDataHash);

            Assignment.Serialize(bLoad, ref parentNode);

            // Only a load reads Data here; a save writes it at the end, after the policy pass has
            // updated the document.
            if (bLoad)
                Data = RASSerialize.Property<string>(Data, true, ref parentNode, Defines.XML_STR_Data, true);
            if(!String.IsNullOrEmpty(Data))
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // LoadXml throws an XmlException if Data is not well-formed XML, which stops the
                // rest of Serialize.
                doc.LoadXml(Data);

                System.Xml.XmlNode rulesnode = doc.SelectSingleNode(Defines.XML_STR_ClntRule);
                if(rulesnode != null)
                {
                    // rulesnode is passed as the root, so the policy sections are looked up inside
                    // the Data document, while parentNode is passed on to the section parts.
                    ClientPolicy.Serialize(bLoad, ref rulesnode, ref parentNode);
                    PushFlg1 = RASSerialize.Property<uint>(PushFlg1, bLoad, ref rulesnode, "PushFlg1");
                    PushFlg2 = RASSerialize.Property<uint>(PushFlg2, bLoad, ref rulesnode, "PushFlg2");
                }

                // Data is rebuilt from the whole document, so any change made under rulesnode by
                // the calls above is kept in the text written later.
                Data = doc.OuterXml;

                // Only in a load with bDelNode set and a rule node that still has children is a
                // Data node created under parentNode and the rebuilt text written into it.
                if (bLoad && RASSerialize.bDelNode && rulesnode != null && rulesnode.HasChildNodes)
                {
                    RASSerialize.CreateNode("Data", ref parentNode, false);
                    Data = RASSerialize.Property<string>(Data, false, ref parentNode, "Data", true);
                }
            }
            if (!bLoad)
                Data = RASSerialize.Property<string>(Data, false, ref parentNode, "Data", true);
        }

        /// <summary>
        /// A null source leaves this rule untouched. Name is not copied, so SetObjectName receives
        /// this rule's own name. Order is copied only when overwrite is false: with overwrite true,
        /// the rule keeps its current Order.
        /// </summary>
        public void UpdateFromObject(ClientRules source, bool overwrite)
        {
            if (source == null)
                return;

            Description = source.Description;
            Enabled = source.Enabled;

            if (!overwrite)
                Order = source.Order;

            SetObjectName(Name);

            Data = source.Data;
            Version = source.Version;

            PushFlg1 = source.PushFlg1;
            PushFlg2 = source.PushFlg2;

            Assignment = source.Assignment;
        }
    }
}
