/*
 * Holds the connection page of client options: Enabled as bit 0x00000020 of PushFlg2, a banner
 * type, AutoRefreshFarms with AutoRefreshTime_Mins, and the action taken when all sessions close.
 */
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions
{
    public class Connection : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page
        public ConnectionBannerType ConnectionBannerType { get; internal set; }
        public bool AutoRefreshFarms { get; internal set; }
        /// <summary>
        /// AutoRefreshTime_Mins is a uint with no initializer, so it starts at zero; nothing here
        /// limits its range.
        /// </summary>
        public uint AutoRefreshTime_Mins { get; internal set; }
        public WhenAllSessionClosedAction WhenAllSessionClosedAction { get; internal set; }

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 0x00000020u, true);
            // ConnectionBannerType is stored under the short element name CBanType.
            this.ConnectionBannerType = RASSerialize.Property<ConnectionBannerType>(this.ConnectionBannerType, bLoad, ref parentNode, "CBanType", true);
            this.AutoRefreshFarms = RASSerialize.Property<bool>(this.AutoRefreshFarms, bLoad, ref parentNode, "AutoRefreshFarms", true);
            this.AutoRefreshTime_Mins = RASSerialize.Property<uint>(this.AutoRefreshTime_Mins, bLoad, ref parentNode, "AutoRefreshTime_Mins", true);
            // The element name AllSessionCloseAction differs from the property name; the string is
            // what links this property to the stored data.
            this.WhenAllSessionClosedAction = RASSerialize.Property<WhenAllSessionClosedAction>(this.WhenAllSessionClosedAction, bLoad, ref parentNode, "AllSessionCloseAction", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - Connection";
        }

        /// <summary>
        /// Not supported; callers use the overload that also takes RootNode.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
