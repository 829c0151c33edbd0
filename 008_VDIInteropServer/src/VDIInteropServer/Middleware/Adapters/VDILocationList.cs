/*
 * VDI location list adapter whose constructor passes the locations to the generic base and also
 * keeps its own reference to them.
 */
using System.Collections.Generic;
using IEnumLocations = VDIInteropServer.Middleware.Generic.IEnumItem<VDIInteropServer.Models.IVDILocation>;

namespace VDIInteropServer.Middleware.Adapters
{
    internal class VDILocationList : Generic.ItemList<Models.IVDILocation>
    {
        internal VDILocationList(IReadOnlyList<Models.IVDILocation> locations) : base(locations)
        {
            m_Locations = locations;
        } // VDILocationList()


        /// <summary>
        /// Each call returns a new enumerator over the stored list, so separate enumerations never
        /// share one enumerator object.
        /// </summary>
        protected override IEnumLocations CreateEnumItem()
        {
            return new EnumVDILocation(m_Locations);
        } // CreateEnumItem()


        private readonly IReadOnlyList<Models.IVDILocation> m_Locations;
    } // class VDILocationList
} // namespace VDIInteropServer.Middleware.Adapters
