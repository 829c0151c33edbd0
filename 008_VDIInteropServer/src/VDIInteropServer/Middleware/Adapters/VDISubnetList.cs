/*
 * Holds subnet entries as an item list and creates EnumVDISubnet enumerators over the same list
 * given to the base class.
 */
using System.Collections.Generic;

namespace VDIInteropServer.Middleware.Adapters
{
  using Models;

  internal class VDISubnetList : Generic.ItemList<IVDISubnet>
  {
    private readonly IReadOnlyList<IVDISubnet> m_Subnets;

    internal VDISubnetList(IReadOnlyList<IVDISubnet> subnets) : base(subnets)
    {
      m_Subnets = subnets;
    }

    protected override Middleware.Generic.IEnumItem<IVDISubnet> CreateEnumItem() => new EnumVDISubnet(m_Subnets);
  }
}
