/*
 * Maps the Windows local-app settings. Enabled sits on the parent node as EnableWin. Inside a Win
 * child, when present, the base UseIfAvail flag is exchanged along with the target, start folder,
 * parameters and window type.
 */
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Publishing.PubLocalApp
{
    public class Windows : BaseOS
    {
        public string Target { get; internal set; }
        public string StartIn { get; internal set; }
        public string Parameters { get; internal set; }
        public WindowType WinType { get; internal set; }

        internal override string GetObjectTableDesc() => "Publishing Local Application - Windows";
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "EnableWin");
            XmlNode childNode = parentNode.SelectSingleNode("Win");
            if (childNode != null)
            {
                base.Serialize(bLoad, ref childNode);
                Target = RASSerialize.Property(Target, bLoad, ref childNode);
                // StartIn uses the element name Sartin rather than its property name, so changing
                // that string changes which element is read.
                StartIn = RASSerialize.Property(StartIn, bLoad, ref childNode, "Sartin");
                Parameters = RASSerialize.Property(Parameters, bLoad, ref childNode);
                WinType = RASSerialize.Property(WinType, bLoad, ref childNode);
            }
        }
    }
}
