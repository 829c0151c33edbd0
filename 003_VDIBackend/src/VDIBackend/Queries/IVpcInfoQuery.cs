/*
 * Looks up the VPC information associated with the given template ID.
 */
using System.Threading.Tasks;
using VDIBackend.Models;

namespace VDIBackend.Queries;

public interface IVpcInfoQuery
{
    Task<VpcInfo> SelectSpecific(string templateID);
}
