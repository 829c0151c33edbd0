/*
 * Enumerator over a read-only list of VDI subnets, built on the generic adapter enumerator.
 * CloneEnumItem makes its copy through a private constructor that forwards this instance to the
 * base copy constructor.
 */
using System.Collections.Generic;

namespace VDIInteropServer.Middleware.Adapters
{
    using IEnumVDISubnet = VDIInteropServer.Middleware.Generic.IEnumItem<VDIInteropServer.Models.IVDISubnet>;
    internal class EnumVDISubnet : Generic.EnumItem<Models.IVDISubnet>
    {
        internal EnumVDISubnet(IReadOnlyList<Models.IVDISubnet> items) : base(items) { } // EnumVDISubnet()


        private EnumVDISubnet(Generic.EnumItem<Models.IVDISubnet> copyFrom) : base(copyFrom) { } // EnumVDISubnet()


        protected override IEnumVDISubnet CloneEnumItem()
        {
            return new EnumVDISubnet(this);
        } // CloneEnumItem()
    } // class EnumVDISubnet
} // namespace VDIInteropServer.Middleware.Adapters
