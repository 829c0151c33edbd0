/*
 * Enumerator over a read-only list of VDI locations, built on the generic adapter enumerator.
 */
using System.Collections.Generic;
using IEnumLocations = VDIInteropServer.Middleware.Generic.IEnumItem<VDIInteropServer.Models.IVDILocation>;

namespace VDIInteropServer.Middleware.Adapters
{
    internal class EnumVDILocation : Generic.EnumItem<Models.IVDILocation>
    {
        internal EnumVDILocation(IReadOnlyList<Models.IVDILocation> locations) : base(locations) { } // EnumVDILocation()


        private EnumVDILocation(Generic.EnumItem<Models.IVDILocation> copyFrom) : base(copyFrom) { } // EnumVDILocation()


        /// <summary>
        /// Clones by passing this instance to the private copy constructor, which forwards it to
        /// the base class copy constructor.
        /// </summary>
        protected override IEnumLocations CloneEnumItem()
        {
            return new EnumVDILocation(this);
        } // CloneEnumItem()
    } // class EnumVDILocation
} // namespace VDIInteropServer.Middleware.Adapters
