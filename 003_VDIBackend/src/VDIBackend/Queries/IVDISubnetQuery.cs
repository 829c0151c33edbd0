/*
 * Lists all subnets belonging to the VPC with the given ID.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VDIBackend.Models;

namespace VDIBackend.Queries;

public interface IVDISubnetQuery
{
    Task<IReadOnlyCollection<VDISubnet>> SelectAll(string vpcID);
}
