/*
 * Maps one internal full-access flag to the XML element "full", loading it or saving it according
 * to bLoad.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    class PermissionSettings : RASBaseGenericObj
    {
        internal bool FullAccess
        {
            get;
            set;
        }

        internal override string GetObjectTableDesc()
        {
            return "Permission Settings.";
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            FullAccess = RASSerialize.Property(FullAccess, bLoad, ref parentNode, "full", true);
        }
    }
}
