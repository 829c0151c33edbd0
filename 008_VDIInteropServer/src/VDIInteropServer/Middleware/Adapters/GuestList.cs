/*
 * Guest list adapter that hands the list to the generic base and also keeps its own reference, so
 * each CreateEnumItem call can build a fresh guest enumerator over the same items.
 */
using System.Collections.Generic;

namespace VDIInteropServer.Middleware.Adapters
{
    using IEnumGuest = VDIInteropServer.Middleware.Generic.IEnumItem<VDIInteropServer.Models.IGuestInfo>;
    internal class GuestList : Generic.ItemList<Models.IGuestInfo>
    {
        internal GuestList(IReadOnlyList<Models.IGuestInfo> guests) : base(guests)
        {
            m_Guests = guests;
        } // GuestList()


        protected override IEnumGuest CreateEnumItem()
        {
            return new EnumGuest(m_Guests);
        } // CreateEnumItem()


        private readonly IReadOnlyList<Models.IGuestInfo> m_Guests;
    } // class GuestList
} // namespace VDIInteropServer.Middleware.Adapters
