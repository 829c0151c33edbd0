/*
 * Turns an Active Directory object query result into a list of generic name-to-text maps plus the
 * queried location. It supports loading only.
 */
using RASAdminEngine.Core.Attributes;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    internal class ADObjectsResult : RASSerilazableObj
    {
        public string Location { get; internal set; }
        public List<Dictionary<string, string>> ADObjects { get; internal set; }

        public ADObjectsResult()
        {
            ADObjects = new List<Dictionary<string, string>>();
        }

        internal override string GetObjectTableDesc()
        {
            throw new System.NotImplementedException();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            if (bLoad)
            {
                var adObjs = parentNode.SelectSingleNode("ADObjs");
                if (adObjs != null)
                {
                    // Each child of ADObjs becomes one dictionary keyed by its own child element
                    // names. For example, <o><cn>x</cn><dn>y</dn></o> gives {cn: x, dn: y}. A
                    // repeated element name inside one object makes Dictionary.Add throw
                    // ArgumentException, and a missing ADObjs node leaves the list empty.
                    foreach (XmlNode adObj in adObjs.ChildNodes)
                    {
                        Dictionary<string, string> _adObj = new Dictionary<string, string>();
                        foreach (XmlNode attr in adObj.ChildNodes)
                            _adObj.Add(attr.Name, attr.InnerText);
                        // Appended, not replaced, so a second load into the same instance adds to
                        // the earlier objects.
                        ADObjects.Add(_adObj);
                    }
                }
            }
            else
            {
                //For future ADObject Update scenarios
                throw new System.NotImplementedException();
            }

            Location = RASSerialize.Property(Location, bLoad,
                                  ref parentNode, "ADLoc", false);
        }

        internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc,
            ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null,
            bool hasPerSiteSett = false, bool comingFromNewProc = false)
        {
            throw new System.NotImplementedException();
        }


    }
}
