/*
 * Groups the advanced client-option pages into one object, so that its own Enabled flag and its
 * children are loaded or saved together. The constructor creates every child. The three-argument
 * Serialize then handles this page's bit in PushFlg2 and passes the same RootNode and parentNode
 * to each child in a fixed order. All children share parentNode, so their element names must stay
 * distinct from one another.
 */
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions.Advanced
{
    public class ClientOptionsAdvancedSettings : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        public GlobalPolicy Global { get; internal set; }
        public Languages Language { get; internal set; }
        public ClientOptionsPrinting Printing { get; internal set; }
        public WindowsClient WindowsClient { get; internal set; }
        public RemoteFxUsbRedirection RemoteFxUsbRedirection { get; internal set; }

        public CustomerExperienceProgram CustomerExperienceProgram { get; internal set; }

        /// <summary>
        /// Creating each child here lets Serialize call every child without a null check.
        /// </summary>
        public ClientOptionsAdvancedSettings()
        {
            Global = new GlobalPolicy();
            Language = new Languages();
            Printing = new ClientOptionsPrinting();
            WindowsClient = new WindowsClient();
            RemoteFxUsbRedirection = new RemoteFxUsbRedirection();
            CustomerExperienceProgram = new CustomerExperienceProgram();
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - Advanced";
        }

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            // Bit 0x00000200 of PushFlg2 belongs to this page. The other pages shown use different
            // bits of the same value, so a mask must not be reused.
            Enabled = RASSerialize.PropertyFlag(Enabled, bLoad, ref RootNode, "PushFlg2", 0x00000200u, true);
            Global.Serialize(bLoad, ref RootNode, ref parentNode);
            Language.Serialize(bLoad, ref RootNode, ref parentNode);
            Printing.Serialize(bLoad, ref RootNode, ref parentNode);
            WindowsClient.Serialize(bLoad, ref RootNode, ref parentNode);
            RemoteFxUsbRedirection.Serialize(bLoad, ref RootNode, ref parentNode);

            CustomerExperienceProgram.Serialize(bLoad, ref RootNode, ref parentNode);
        }

        /// <summary>
        /// Not supported: the Enabled bits are handled under RootNode, which this overload lacks,
        /// so callers must use the three-argument version.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
