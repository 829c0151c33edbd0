/*
 * Adds an IPv4 or IPv6 address or range to a criteria object's allowed-IP lists. UpdateObject
 * splits IP into From and To with the base model's SplitIPRange, then IPType selects which list
 * receives the new entry. An equal entry already in that list throws ResourceExists. The proc
 * class registers the model as the "Add CriteriaIP" command.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class AddCriteriaIPProcModel : BaseCriteriaIPProcModel
    {
        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
            {
                return false;
            }

            string[] fromTo = SplitIPRange();
            From = fromTo[0];
            if (fromTo.Length > 1)
                To = fromTo[1];

            // Only Version4 and Version6 are accepted; any other IPType value throws InvalidType
            // before the model is touched.
            switch (IPType)
            {
                case IPVersion.Version4:

                    IPv4CriteriaEntry newIPv4Entry = new IPv4CriteriaEntry(From, To);

                    if (model.IPs.AllowedIPs.IPv4s.Contains(newIPv4Entry))
                    {
                        throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_NOT_ALLOWED_TO_ADD_DUPLICATES);
                    }

                    model.IPs.AllowedIPs.IPv4s.Add(newIPv4Entry);
                    break;

                case IPVersion.Version6:

                    IPv6CriteriaEntry newIPv6Entry = new IPv6CriteriaEntry(From, To);

                    if (model.IPs.AllowedIPs.IPv6s.Contains(newIPv6Entry))
                    {
                        throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_NOT_ALLOWED_TO_ADD_DUPLICATES);
                    }

                    model.IPs.AllowedIPs.IPv6s.Add(newIPv6Entry);
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_INVALID_IP_TYPE);
            }

            return true;
        }
    }

    [SignalRCommand("Add", "CriteriaIP", typeof(AddCriteriaIPProc), typeof(AddCriteriaIPProcModel), APIVersion.v5)]
    public class AddCriteriaIPProc : BaseCriteriaIPProc<AddCriteriaIPProcModel>
    {
        public AddCriteriaIPProc(Context context) : base(context)
        {
        }
    }
}
