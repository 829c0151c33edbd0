/*
 * Enumerator over a read-only list of guest information, built on the generic adapter enumerator.
 * Cloning goes through a private constructor that hands the current instance to the base copy
 * constructor.
 */
using System.Collections.Generic;

namespace VDIInteropServer.Middleware.Adapters
{
    using IEnumGuest = VDIInteropServer.Middleware.Generic.IEnumItem<VDIInteropServer.Models.IGuestInfo>;
    internal class EnumGuest : Generic.EnumItem<Models.IGuestInfo>
    {
        internal EnumGuest(IReadOnlyList<Models.IGuestInfo> items) : base(items) { } // EnumGuest()


        private EnumGuest(Generic.EnumItem<Models.IGuestInfo> copyFrom) : base(copyFrom) { } // EnumGuest()


        protected override IEnumGuest CloneEnumItem()
        {
            return new EnumGuest(this);
        } // CloneEnumItem()
    } // class EnumGuest
} // namespace VDIInteropServer.Middleware.Adapters
