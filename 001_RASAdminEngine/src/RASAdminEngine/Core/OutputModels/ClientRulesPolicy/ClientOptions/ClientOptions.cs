/*
 * Root of the client options pages: it owns one object per page and passes loading or saving down
 * to them. The constructor creates each child, so Serialize never meets a null member. Serialize
 * handles this page's own bit, 0x00000010 of PushFlg2, and then passes the same RootNode and
 * parentNode to each child it calls. Logging is typed from the Advanced namespace but sits here
 * beside the top-level pages.
 */
using RASSerializeLib;
using System;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions
{
    public class ClientOptions : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        public Appearance Appearance { get; internal set; }
        public Connection Connection { get; internal set; }
        public Advanced.Logging Logging { get; internal set; }
        public PCKeyboard PCKeyboard { get; internal set; }
        public MacOSKeyboardMappings MacOSKeyboardMappings { get; internal set; }
        public Update Update { get; internal set; }
        public SingleSignOn SingleSignOn { get; internal set; }
        public Advanced.ClientOptionsAdvancedSettings Advanced { get; internal set; }

        public ClientOptions()
        {
            Appearance = new Appearance();
            Connection = new Connection();
            Logging = new Advanced.Logging();
            Update = new Update();
            PCKeyboard = new PCKeyboard();
            MacOSKeyboardMappings = new MacOSKeyboardMappings();
            SingleSignOn = new SingleSignOn();
            Advanced = new Advanced.ClientOptionsAdvancedSettings();
        }

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            // Serialize is then called on Connection, Logging, Update, PCKeyboard,
            // MacOSKeyboardMappings, SingleSignOn and Advanced, in that order. They share
            // parentNode, so their element names must not clash.
            Enabled = RASSerialize.PropertyFlag(Enabled, bLoad, ref RootNode, "PushFlg2", 0x00000010u, true);
            Connection.Serialize(bLoad, ref RootNode, ref parentNode);
            Logging.Serialize(bLoad, ref RootNode, ref parentNode);
            Update.Serialize(bLoad, ref RootNode, ref parentNode);
            PCKeyboard.Serialize(bLoad, ref RootNode, ref parentNode);
            MacOSKeyboardMappings.Serialize(bLoad, ref RootNode, ref parentNode);
            SingleSignOn.Serialize(bLoad, ref RootNode, ref parentNode);
            Advanced.Serialize(bLoad, ref RootNode, ref parentNode);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options";
        }
        /// <summary>
        /// Not supported: the flag bits need RootNode, which only the other overload receives.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
