/*
 * Holds the result of an Active Directory location query: the queried location string and the
 * child ADLocation items parsed from XML. Only the load direction works.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    internal class ADLocationsResult : RASSerilazableObj
    {
        public string ADLocation { get; internal set; }
        public List<ADLocation> ADLocations { get; internal set; }

        public ADLocationsResult()
        {
            // Created here so Serialize always has a list to fill and callers never see null.
            ADLocations = new List<ADLocation>();
        }

        internal override string GetObjectTableDesc()
        {
            throw new NotImplementedException();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            if (bLoad)
            {
                RASSerialize.List(ADLocations, bLoad, ref parentNode, "ADLocs/item_0");
            }
            else
            {
                //For future ADObject Update scenarios
                throw new NotImplementedException();
            }

            // Reached only when loading, because the save branch throws first. ADLoc is read after
            // the items, from the same parent node.
            ADLocation = RASSerialize.Property(ADLocation, bLoad,
                         ref parentNode, "ADLoc", false);
        }

        internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc,
            ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null,
            bool hasPerSiteSett = false, bool comingFromNewProc = false)
        {
            throw new NotImplementedException();
        }


    }
}
