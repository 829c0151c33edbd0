/*
 * Defines a logon hours rule with a name, site, description, enabled flag and order, plus nested
 * criteria and an hour plan. Serialize handles the scalar keys and then hands the same node to
 * Criteria and PermittedHourPlan, which is why the constructor creates both. Name, SiteId and
 * Order wrap inherited fields, and Order is stored under the Priority key.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels
{
    public class LogonHours : RASListObjWithOrder
    {
        /// <summary>
        /// LogonHours constructor
        /// </summary>
        public LogonHours()
        {
            Criteria = new LogonHoursCriteria();
            PermittedHourPlan = new PermittedHourPlan();
        }

        [FormatTableView(columnIndex: 1, displayLenght: 18)]
        public string Name
        {
            get { return m_Name; }
            internal set { m_Name = value; }
        }

        /// <summary>
        /// This is shown as the first column even though Name is declared earlier; columnIndex, not
        /// declaration order, sets the position.
        /// </summary>
        [FormatTableView(columnIndex: 0, displayLenght: 6)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        public string Description { get; internal set; }

        [FormatTableView(columnIndex: 2, displayLenght: 6)]
        public bool Enabled { get; internal set; }

        [FormatTableView(columnIndex: 3, displayLenght: 18)]
        public uint Order
        {
            get { return m_Priority; }
            internal set { m_Priority = value; }
        }
        public LogonHoursCriteria Criteria { get; internal set; }
        public PermittedHourPlan PermittedHourPlan { get; internal set; }
        internal override uint GetDBTableID()
        {
            return 98;
        }

        internal override string GetObjectTableDesc()
        {
            return "Logon Hours";
        }

        #region serilization
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, "Name");
            SiteId = RASSerialize.Property(SiteId, bLoad, ref parentNode, "SiteID");
            Description = RASSerialize.Property<string>(Description, bLoad, ref parentNode, "Description");
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled");
            Order = RASSerialize.Property(Order, bLoad, ref parentNode, "Priority");

            // The nested objects come after the scalar keys and read or write on the same
            // parentNode.
            Criteria.Serialize(bLoad, ref parentNode);
            PermittedHourPlan.Serialize(bLoad, ref parentNode);

        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            // No overriden settings on this object
        }
        #endregion
    }
}
