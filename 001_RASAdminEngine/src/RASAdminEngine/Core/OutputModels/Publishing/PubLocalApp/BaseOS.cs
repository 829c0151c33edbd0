/*
 * Holds the two flags every local-app platform shares. Serialize handles only UseIfAvailable, as
 * UseIfAvail; each subclass handles Enabled on the parent node and calls this with its platform's
 * child node.
 */
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Publishing.PubLocalApp
{
    public class BaseOS : RASBaseGenericObj
    {
        public bool Enabled { get; internal set; }
        public bool UseIfAvailable { get; internal set; }
        internal override string GetObjectTableDesc() => "Publishing Local App - Base Operating System";
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            UseIfAvailable = RASSerialize.Property(UseIfAvailable, bLoad, ref parentNode, "UseIfAvail");
        }
    }
}
