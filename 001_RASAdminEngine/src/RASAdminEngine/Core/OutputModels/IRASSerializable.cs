/*
 * Contract for objects read from or written to XML, either per node or as a whole document, with
 * id, site, lock and error values passed by reference.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public interface IRASSerializable
    {
        void Serialize(bool bLoad, ref XmlNode parentNode);

        bool SerializeObject(bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId,
            ref bool bLock, ref string rError, bool hasPerSiteSett = false, bool comingFromNewProc = false);

        XmlDocument GetXML();

        void SetXML(XmlDocument xmlDoc);

        bool IsObtainedWithLock();
    };
}
