/*
 * Groups a client rule's policy into four parts, each built in the constructor, and maps each part
 * to its own named section under a root XML node. Serialize looks up ConnProps, GenOpts,
 * CtrlSettings and RedirSettings under rootNode in that order. It hands each section it finds,
 * together with parentNode, to the matching part; ConnProps feeds both the session policy and the
 * client options appearance. An absent section is skipped, so its part keeps whatever values it
 * already holds.
 */
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ControlSettings;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session;

namespace RASAdminEngine.Core.OutputModels
{
    public class ClientPolicy : RASBaseGenericObj
    {
        public Redirection Redirection { get; set; }
        public SessionPolicy Session { get; set; }
        public ClientOptions ClientOptions { get; set; }
        public ControlSettings ControlSettings { get; set; }

        public ClientPolicy() : base()
        {
            // All four parts are created up front because Serialize dereferences them without null
            // checks.
            Session = new SessionPolicy();
            ClientOptions = new ClientOptions();
            Redirection = new Redirection();
            ControlSettings = new ControlSettings();
        }

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode rootNode, ref System.Xml.XmlNode parentNode)
        {

            System.Xml.XmlNode connPropsNode = rootNode.SelectSingleNode("ConnProps");
            if(connPropsNode != null)
            {
                Session.Serialize(bLoad, ref parentNode, ref connPropsNode);
                ClientOptions.Appearance.Serialize(bLoad, ref parentNode, ref connPropsNode);

                // This runs only after both Session and Appearance have used the ConnProps node,
                // so the helper sees the section after all its readers.
                RASSerialize.DeleteChildNodeWhenTesting(bLoad, ref connPropsNode, ref rootNode);
            }

            System.Xml.XmlNode genOptsNode = rootNode.SelectSingleNode("GenOpts");
            if (genOptsNode != null)
            {
                ClientOptions.Serialize(bLoad, ref parentNode, ref genOptsNode);
                RASSerialize.DeleteChildNodeWhenTesting(bLoad, ref genOptsNode, ref rootNode);
            }

            System.Xml.XmlNode controlSettingsNode = rootNode.SelectSingleNode("CtrlSettings");
            if(controlSettingsNode != null)
            {
                ControlSettings.Serialize(bLoad, ref parentNode, ref controlSettingsNode);

                RASSerialize.DeleteChildNodeWhenTesting(bLoad, ref controlSettingsNode, ref rootNode);
            }


            System.Xml.XmlNode redirSettingsNode = rootNode.SelectSingleNode("RedirSettings");
            if (redirSettingsNode != null)
            {
                Redirection.Serialize(bLoad, ref parentNode, ref redirSettingsNode);

                RASSerialize.DeleteChildNodeWhenTesting(bLoad, ref redirSettingsNode, ref rootNode);
            }

            // Only in a load with RASSerialize.bDelNode set, the PushFlg1 and PushFlg2 entries of
            // parentNode go through Property with a throwaway zero and the extra true argument.
            // The returned values are discarded, so no property of this object changes.
            if(bLoad && RASSerialize.bDelNode)
            {
                uint fakeCode = 0;
                RASSerialize.Property<uint>(fakeCode, bLoad, ref parentNode, "PushFlg1", true);
                RASSerialize.Property<uint>(fakeCode, bLoad, ref parentNode, "PushFlg2", true);
            }
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy";
        }
    }
}
