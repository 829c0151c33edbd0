/*
 * Which RD session hosts are targeted: all in the site, a pool, listed hosts, or none, numbered
 * 0–3.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum RDSessionHostsType : uint
    {
        //Visible to customer
        AllRDSessionHostsInSite = 0x00000000,
        RDSessionHostPool = 0x00000001,
        RDSessionHosts = 0x00000002,
        None = 0x00000003,
    };
}
