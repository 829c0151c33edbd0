/*
 * Status record for a VDI host pool. Name is a view over the inherited m_ServerName field, and the
 * status object type is fixed at 10.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.VDI.VDIStatus
{
  public class VDIHostPoolStatus : RASAgentInfo
  {
    [FormatTableView(4, 18)]
    public string Name
    {
      get { return m_ServerName; }
      internal set { m_ServerName = value; }
    }


    internal override uint GetStatusObjType()
    {
      return 10;
    }

    internal override string GetObjectTableDesc()
    {
      return "VDI Host Pool Status Information";
    }
  }
}
