/*
 * Holds one RADIUS automation action: its send mode, command, enabled switch, image, title,
 * description and client message. It is built on the priority base object, whose fields are
 * serialized first.
 */
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;


namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class MFARadiusAutoInfo : RASBaseObjWithPriority
    {
        public bool AutoSend { get; internal set; }
        public string Command { get; internal set; }
        [FormatTableView((uint)ColAttrOrder.RwHdrOrder + 5, 8)]
        public bool Enabled { get; internal set; }
        public ImageType Image { get; internal set; }
        [FormatTableView((uint)ColAttrOrder.RwHdrOrder + 4, 30)]
        public string Title { get { return m_Name; } internal set { m_Name = value; } }
        public string Description { get; internal set; }
        public string ActionMessage { get; internal set; }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            AutoSend = RASSerialize.Property(AutoSend, bLoad, ref parentNode, "AutoSend");
            Command = RASSerialize.Property(Command, bLoad, ref parentNode, "Command");
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled");
            Image = RASSerialize.Property<ImageType>(Image, bLoad, ref parentNode, "Image");
            Title = RASSerialize.Property(Title, bLoad, ref parentNode, "Title");
            // Description is stored as "Desc" and ActionMessage as "ClientSideConnMsg".
            Description = RASSerialize.Property(Description, bLoad, ref parentNode, "Desc");
            ActionMessage = RASSerialize.Property(ActionMessage, bLoad, ref parentNode, "ClientSideConnMsg");
        }

        /// <summary>
        /// Overrides the base to do nothing for this type.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {

        }

        internal override string GetObjectTableDesc()
        {
            return "";
        }
    }
}
