/*
 * Holds the user and device of one VDI host session and reads or writes them under the
 * "SessionUser" and "SessionDevice" keys.
 */
using System.Xml;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIHostSession : RASBaseGenericObj
    {

        public string User { get; internal set; }      /* empty if anonymous */     
        public string Device { get; internal set; }    /* empty if no device */

        public VDIHostSession()
        {
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Host Session";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            User = RASSerialize.Property<string>(User, bLoad, ref parentNode, "SessionUser");
            Device = RASSerialize.Property<string>(Device, bLoad, ref parentNode, "SessionDevice");
        }
    }
}
